/*
 * Runs the per-frame board motion and the cleanup of floors and assets. BackdropMotion scrolls the
 * backdrop and wall materials stored when the board was built. FloorMotion moves every floor
 * entity upward and copies its transform into its Position component. ClearFloor destroys a
 * floor's bricks and placements through the entity pool, and BrickCrack picks a crack overlay from
 * a brick's health.
 */
using System;
using System.Collections.Generic;
using Common;
using Entitas;
using DAL;
using UnityEngine;

namespace BLL {
    public class GameBoardControlBLL {
        private GameBoardDAL gameBoardDAL = new GameBoardDAL();

        /// <summary>
        /// 游戏背景运动
        /// </summary>
        /// <param name="speed">背景移动速度</param>
        public void BackdropMotion(float speed) {
            GameContext game = Contexts.sharedInstance.game;
            // Returns without doing anything until the board has stored its backdrop materials.
            if (!game.hasBackdrop) return;

            Material backdropMaterial = game.backdrop.BackgroundMaterial;
            float backgroundOffsetValue = backdropMaterial.GetTextureOffset(1).y;
            // Offsets fall each frame in proportion to frame time. Walls use 0.04 against the
            // backdrop's 0.05, so with speed 2 the backdrop moves 0.1 and the walls 0.08 per
            // second.
            backgroundOffsetValue -= speed * Time.deltaTime * 0.05f;
            backdropMaterial.SetTextureOffset(1, new Vector2(0, backgroundOffsetValue));

            foreach (var wallMaterial in game.backdrop.WallMaterials) {
                float wallOffsetValue = wallMaterial.GetTextureOffset(1).y;
                wallOffsetValue -= speed * Time.deltaTime * 0.04f;
                wallMaterial.SetTextureOffset(1, new Vector2(0, wallOffsetValue));
            }
        }

        /// <summary>
        /// 地面移动
        /// <param name="speed">地面移动速度</param>
        /// </summary>
        public void FloorMotion(float speed) {
            foreach (var floor in Contexts.sharedInstance.game.GetGroup(GameMatcher.Floor).GetEntities()) {
                Transform floorTransform = floor.view.GameObject.transform;
                // Translate moves the transform, and the local position is then copied back so the
                // Position component stays in step with it.
                floorTransform.Translate(Vector2.up * Time.deltaTime * speed);
                Vector3 localPosition = floorTransform.localPosition;
                floor.ReplacePosition(localPosition.x, localPosition.y);
            }
        }

        /// <summary>
        /// 清理地板
        /// </summary>
        public void ClearFloor(GameEntity entity) {
            ViewContainerComponent viewContainer = Contexts.sharedInstance.game.viewContainer;
            List<int> instanceIDs = entity.floor.Bricks;
            instanceIDs.AddRange(entity.floor.Placements);
            // IDs not found in the pool are skipped, and the floor entity itself is not destroyed
            // here.
            foreach (int instanceID in instanceIDs) {
                if (viewContainer.EntityPool.TryGetValue(instanceID, out GameEntity objectEntity)) {
                    objectEntity.Destroy();
                }
            }
        }

        /// <summary>
        /// 场景资源回收
        /// </summary>
        public void SceneResourceRecovery() {
            UnityEngine.Object[] materials = Resources.FindObjectsOfTypeAll<Material>();
            for (int i = 0; i < materials.Length; i++) {
                materials[i] = null;
            }

            UnityEngine.Object[] textures = Resources.FindObjectsOfTypeAll<Texture>();
            for (int i = 0; i < textures.Length; i++) {
                textures[i] = null;
            }

            // The second Collect reclaims objects whose finalizers ran during
            // WaitForPendingFinalizers.
            Resources.UnloadUnusedAssets();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// 地砖裂痕情况
        /// </summary>
        public void BrickCrack(GameEntity entity) {
            Transform parent = entity.view.Transform;
            int maxValue = (int)entity.attribute.HealthValue.MaxValue;
            int value = (int)entity.attribute.HealthValue.Value;
            if (maxValue == value) {
                this.gameBoardDAL.CreateBrickCrack(0, parent);
                return;
            }

            // Uses integer halving: max 10 at health 5, or max 9 at health 5 (9 - 5 == 9 / 2),
            // gives crack 1. Health between the marks, such as 7 of 10, adds no crack.
            if (maxValue - value == maxValue / 2) {
                this.gameBoardDAL.CreateBrickCrack(1, parent);
                return;
            }

            if (value <= 2) {
                this.gameBoardDAL.CreateBrickCrack(2, parent);
                return;
            }
        }

    }
}
