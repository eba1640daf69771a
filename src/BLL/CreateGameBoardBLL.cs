/*
 * Builds the game board and fills it with floors of bricks and placements, drawing their types
 * from weighted tables kept in the shared game context. CreateGameBoard loads the board, stores
 * its backdrop and wall materials, resets depth to zero and lays the first five floors; later
 * floors come from CreateBottomFloor. Every floor goes through CreateFloor, which raises
 * depth.Floor, picks either a fixed oxygen row or a random row, spawns one brick and one placement
 * per column, and configures each by its enum. InitProbabilityTable must load the tables before
 * any random row is drawn, and RefreshBricksProbabilitys shifts them within configured bounds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using DAL;
using Common;
using Numbering;

namespace BLL {
    /// <summary>
    /// Each instance holds its own DAL and rules objects. All game state it reads and writes lives
    /// in Contexts.sharedInstance.game, so separate instances share that state.
    /// </summary>
    public class CreateGameBoardBLL {
        private GameBoardDAL gameBoardDAL = new GameBoardDAL();
        private ReadDataConfigDAL dataConfigDAL = new ReadDataConfigDAL();
        /// <summary>
        /// Supplies the callbacks attached to floors, bricks and placements for trigger and
        /// collision events.
        /// </summary>
        private GameRulesBLL gameRulesBLL = new GameRulesBLL();

        /// <summary>
        /// 创建游戏版面
        /// </summary>
        public void CreateGameBoard() {
            GameContext game = Contexts.sharedInstance.game;
            int serialNumber = game.gameBoard.SerialNumber;
            GameObject gameBoard = this.gameBoardDAL.CreateGameBoard(serialNumber);
            gameBoard.SetConstitute(game);

            // The board prefab needs a child named Backdrop with a SpriteRenderer and a child
            // named Wall with at least two SpriteRenderers below it; with fewer, walls[1] throws.
            SpriteRenderer backdrop = gameBoard.transform.Find("Backdrop").GetComponent<SpriteRenderer>();
            SpriteRenderer[] walls = gameBoard.transform.Find("Wall").GetComponentsInChildren<SpriteRenderer>();
            // Renderer.material hands each renderer its own material instance, so the offsets that
            // BackdropMotion later scrolls affect only these renderers.
            Material backdropMaterial = backdrop.material;
            Material[] wallMaterials = {
                walls[0].material,
                walls[1].material
            };
            game.ReplaceBackdrop(backdropMaterial, wallMaterials);
            // Depth must be reset before InitializeFloor because CreateFloor numbers each floor
            // from depth.Floor. Without the reset, a new board would continue the old count and
            // the old oxygen-row timing.
            game.ReplaceDepth(0, 0);

            this.InitializeFloor();
        }

        /// <summary>
        /// 初始化地面
        /// </summary>
        public void InitializeFloor() {
            // The spacing unit is Gap + 1. For example, Gap 2 gives 3, so the five floors for i =
            // 3 to 7 sit at y = -9, -12, -15, -18 and -21.
            int gap = Contexts.sharedInstance.game.gameBoard.Gap;
            gap += 1;
            for (int i = 3; i < 8; i++) {
                // Pow(-1, i % 2) is -1 for odd i and 1 for even i, so the floors alternate between
                // x = -0.2 and x = 0.2, starting at -0.2 for i = 3.
                float x = Mathf.Pow(-1, i % 2) * 0.2f;
                Vector2 position = new Vector2(x, -i * gap);
                this.CreateFloor(position);
            }
        }

        /// <summary>
        /// 创建底部地面
        /// </summary>
        public void CreateBottomFloor() {

            GameContext game = Contexts.sharedInstance.game;
            // Uses the number CreateFloor is about to assign, so the left/right offset keeps
            // alternating with the floors InitializeFloor made. Floor 1 (i = 3) sat at -0.2, and
            // any odd floor number here also gives -0.2.
            int floor = game.depth.Floor + 1;
            float x = Mathf.Pow(-1, floor % 2) * 0.2f;
            // y depends only on Gap, not on depth; for example, Gap 2 gives y = -15 for every new
            // bottom floor.
            int y = -(game.gameBoard.Gap + 1) * 5;
            Vector2 position = new Vector2(x, y);
            this.CreateFloor(position);
        }

        /// <summary>
        /// 创建地面
        /// <param name="position">地面坐标</param>
        /// </summary>
        public GameObject CreateFloor(Vector2 position) {
            GameContext game = Contexts.sharedInstance.game;
            GameObject floor = this.gameBoardDAL.CreateFloor(position);
            GameEntity entity = floor.SetConstitute(game);

            // The floor count is raised before the oxygen check and before CreateBricks, because
            // the depth scaling in SetBricks and SetPlacements reads the new count. Distance is
            // passed through unchanged.
            int floorCount = game.depth.Floor + 1;
            game.ReplaceDepth(floorCount, game.depth.Distance);

            // Every twentieth floor (20, 40, 60, …) becomes a full row of oxygen bricks with no
            // placements.
            bool isOxygenFloor = game.depth.Floor % 20 == 0;
            this.CreateBricks(
                floor,
                isOxygenFloor,
                out List<int> brickIDs,
                out List<int> placementIDs,
                out GameObject[,] navigationTable);

            // The floor component keeps the instance IDs of its bricks and placements, which
            // ClearFloor later uses to destroy them, together with the navigation table.
            entity.AddFloor(brickIDs, placementIDs, navigationTable);

            entity.SetColliderDetection();
            // Arrival on the floor is reported through a trigger action, while bricks and
            // placements use collision actions.
            entity.AddTriggerEnterAction(ColliderDetectionConfig.ARRIVAL_FLOOR, this.gameRulesBLL.FloorCollider);
            
            return floor;
        }

        /// <summary>
        /// 创建地砖与路标
        /// </summary>
        public void CreateBricks(
                GameObject floor,
                bool isOxygenFloor,
                out List<int> brickIDs,
                out List<int> placementIDs,
                out GameObject[,] navigationTable) {
            GameContext game = Contexts.sharedInstance.game;
            int columns = game.gameBoard.Columns;

            brickIDs = new List<int>();
            placementIDs = new List<int>();
            // Index 0 of the second dimension holds the brick in each column and index 1 the
            // placement above it. Columns whose enum is Null keep a null entry.
            navigationTable = new GameObject[columns, 2];

            List<BricksEnum> bricks = new List<BricksEnum>();
            List<PlacementsEnum> placements = new List<PlacementsEnum>();

            // Both generators return exactly columns entries, which the loop below reads by column
            // index.
            if (isOxygenFloor) 
                this.OxygenFloorBricks(out bricks, out placements);
            else 
                this.RandomFloorBricks(out bricks, out placements);
            

            for (int i = 0; i < columns; i++) {

                // 创建地砖
                var brickEnum = bricks[i];
                Vector2Int brickGridCoordinates = new Vector2Int(i, 0);
                // A game object is created even for BricksEnum.Null, and its ID still goes into
                // brickIDs. Both ID lists therefore hold one entry per column, and only the
                // navigation table leaves Null slots empty.
                GameObject brickGameObject = this.gameBoardDAL.CreateBrick(brickEnum, 0, brickGridCoordinates, floor.transform);
                GameEntity brickEntity = brickGameObject.SetConstitute(game);
                int brickID = brickGameObject.GetInstanceID();

                navigationTable[i, 0] = brickEnum == BricksEnum.Null ? null : brickGameObject;

                this.SetBricks(brickEntity, brickEnum);
                brickIDs.Add(brickID);

                // 创建路标放置物
                PlacementsEnum placementEnum = placements[i];
                // Placements use grid row 1, one above the brick at row 0 in the same column.
                Vector2Int placementGridCoordinates = new Vector2Int(i, 1);
                GameObject placementGameObject = this.gameBoardDAL.CreatePlacement(placementEnum, 0, placementGridCoordinates, floor.transform);
                GameEntity placementEntity = placementGameObject.SetConstitute(game);
                int placementID = placementGameObject.GetInstanceID();

                navigationTable[i, 1] = placementEnum == PlacementsEnum.Null ? null : placementGameObject;

                this.SetPlacements(placementEntity, placementEnum);
                placementIDs.Add(placementID);
            }
        }

        /// <summary>
        /// 随机生成地板
        /// </summary>
        /// <param name="bricks">地砖</param>
        /// <param name="placements">路标</param>
        public void RandomFloorBricks(out List<BricksEnum> bricks, out List<PlacementsEnum> placements) {
            GameContext game = Contexts.sharedInstance.game;
            int columns = game.gameBoard.Columns;

            bricks = new List<BricksEnum>();
            placements = new List<PlacementsEnum>();

            BricksEnum brickEnum;
            PlacementsEnum placementEnum;

            // Starts true so the row is drawn at least once.
            bool isBlocked = true;
            Dictionary<BricksEnum, float> bricksTable = game.probabilityTable.BricksTable;
            Dictionary<PlacementsEnum, float> placementsTable = game.probabilityTable.PlacementsTable;
            // Uses rejection sampling: the whole row is redrawn until the summed pass values of
            // all its bricks and placements fall below the column count. With 5 columns, a row
            // where every column scores 1 totals 5 and is redrawn, while a row totalling 4 is
            // kept. There is no retry cap, so the loop ends only when the tables produce such a
            // row.
            while (isBlocked) {
                int totalPassValue = 0;
                // The lists are rebuilt on each attempt so a rejected row leaves no entries
                // behind.
                bricks = new List<BricksEnum>();
                placements = new List<PlacementsEnum>();
                for (int i = 0; i < columns; i++) {
                    brickEnum = RandomCommon.RandomProbability(bricksTable);
                    totalPassValue += Config.BRICK_PASS_VALUE[brickEnum];
                    bricks.Add(brickEnum);

                    // An empty brick slot never gets a placement; otherwise the placement is drawn
                    // from its own weighted table.
                    placementEnum = BricksEnum.Null == brickEnum ? PlacementsEnum.Null : RandomCommon.RandomProbability(placementsTable);
                    totalPassValue += Config.PLACEMENT_PASS_VALUE[placementEnum];
                    placements.Add(placementEnum);
                }
                isBlocked = totalPassValue >= columns;
            }
        }

        /// <summary>
        /// 氧气楼层
        /// </summary>
        /// <param name="bricks">地砖</param>
        /// <param name="placements">路标</param>
        public void OxygenFloorBricks(out List<BricksEnum> bricks, out List<PlacementsEnum> placements) {

            int columns = Contexts.sharedInstance.game.gameBoard.Columns;

            bricks = new List<BricksEnum>();
            placements = new List<PlacementsEnum>();

            for (int i = 0; i < columns; i++) {
                // Oxygen rows are fixed: every column gets an oxygen brick and no placement, and
                // no pass-value check is applied.
                bricks.Add(BricksEnum.OxygenBrick);

                placements.Add(PlacementsEnum.Null);
            }
        }

        /// <summary>
        /// 根据枚举设置地砖相关
        /// </summary>
        /// <param name="bricksEnum">地砖枚举</param>
        public void SetBricks(GameEntity entity, BricksEnum bricksEnum) {
            GameContext game = Contexts.sharedInstance.game;

            // Brick data is looked up by a numbering built from the enum's name, so each brick
            // value that can be drawn needs a matching entry in the data config.
            string numbering = Analyze.Get(NumberingType.Data, NumberingAttribute.Environment, bricksEnum.ToString());
            BrickFormat brickFormat = this.dataConfigDAL.GetBrickData(numbering);
            entity.SetInformation(brickFormat);
            entity.SetColliderDetection();

            int effectValue = brickFormat.EffectValue;
            // Integer division raises the multiplier every 50 floors and keeps it at 1 or more.
            // Floor 49 gives 0, raised to 1; floor 100 gives 2; floor 175 gives 3.
            int times = Mathf.Max(1, game.depth.Floor / 50);// 效果值倍数

            // Every brick gets HealthValue and AttackDefense from its data, whatever its type.
            var attributeComponent = entity.SetAttribute();
            attributeComponent.AddNumeric(AttributeType.HealthValue, brickFormat.HealthValue);
            attributeComponent.AddNumeric(AttributeType.AttackDefense, brickFormat.AttackDefense);

            // Gold, toxic and unknown bricks get an AttackPower scaled by times, and oxygen bricks
            // get an unscaled OxygenValue. Ordinary and black bricks get neither. Values without a
            // case, such as Null, keep only the data, attributes and collider set above. Every
            // case routes collisions to BricksHitSink.
            switch (bricksEnum) {
                // 普通地砖
                case BricksEnum.OrdinaryBrick:
                    entity.isOrdinaryBrick = true;
                    entity.AddCollisionEnterAction(ColliderDetectionConfig.BRICKS_HIT_SINK, this.gameRulesBLL.BricksHitSink);

                    // Ordinary bricks register the same sound and effects as black bricks; only
                    // the flag set above differs.
                    entity.AddAudioDeathSource(new string[] { "GT_Audio_Environment_OrdinaryBrickBreak" }, false);
                    entity.AddSpecialEffectInjuried(new string[] { "GT_Prefab_Effect_DamagedBrick" },
                        entity.position.GetVector2, entity.view.Parent);
                    entity.AddSpecialEffectDeath(new string[] { "GT_Prefab_Effect_BrickBreak" },
                        entity.position.GetVector2, entity.view.Parent);

                    break;
                // 金砖
                case BricksEnum.GoldBrick:
                    entity.isGoldBrick = true;
                    attributeComponent.AddNumeric(AttributeType.AttackPower, effectValue * times);

                    entity.AddCollisionEnterAction(ColliderDetectionConfig.BRICKS_HIT_SINK, this.gameRulesBLL.BricksHitSink);

                    entity.AddAudioDeathSource(new string[] { "GT_Audio_Environment_GetGold" }, false);
                    entity.AddSpecialEffectInjuried(new string[] { "GT_Prefab_Effect_DamagedBrick" },
                        entity.position.GetVector2, entity.view.Parent);
                    entity.AddSpecialEffectDeath(new string[] { "GT_Prefab_Effect_BrickBreak" },
                        entity.position.GetVector2, entity.view.Parent);

                    break;

                // 毒砖
                case BricksEnum.ToxicBrick:
                    entity.isToxicBrick = true;
                    attributeComponent.AddNumeric(AttributeType.AttackPower, effectValue * times);

                    entity.AddCollisionEnterAction(ColliderDetectionConfig.BRICKS_HIT_SINK, this.gameRulesBLL.BricksHitSink);

                    entity.AddAudioDeathSource(new string[] { "GT_Audio_Environment_PoisonGas" }, false);
                    entity.AddSpecialEffectInjuried(new string[] { "GT_Prefab_Effect_DamagedBrick" },
                        entity.position.GetVector2, entity.view.Parent);
                    entity.AddSpecialEffectDeath(new string[] { "GT_Prefab_Effect_PoisonGas" },
                        entity.position.GetVector2, entity.view.Parent);

                    break;

                // 黑砖
                case BricksEnum.BlackBrick:
                    entity.isBlackBrick = true;
                    entity.AddCollisionEnterAction(ColliderDetectionConfig.BRICKS_HIT_SINK, this.gameRulesBLL.BricksHitSink);

                    entity.AddAudioDeathSource(new string[] { "GT_Audio_Environment_OrdinaryBrickBreak" }, false);
                    entity.AddSpecialEffectInjuried(new string[] { "GT_Prefab_Effect_DamagedBrick" },
                        entity.position.GetVector2, entity.view.Parent);
                    entity.AddSpecialEffectDeath(new string[] { "GT_Prefab_Effect_BrickBreak" },
                        entity.position.GetVector2, entity.view.Parent);

                    break;

                // 氧气砖
                case BricksEnum.OxygenBrick:
                    entity.isOxygenBrick = true;
                    // OxygenValue is not multiplied by times, so an oxygen brick gives the same
                    // oxygen at every depth.
                    attributeComponent.AddNumeric(AttributeType.OxygenValue, effectValue);
                    entity.AddCollisionEnterAction(ColliderDetectionConfig.BRICKS_HIT_SINK, this.gameRulesBLL.BricksHitSink);

                    entity.AddAudioDeathSource(new string[] { "GT_Audio_Environment_TreatOxygen" }, false);
                    entity.AddSpecialEffectInjuried(new string[] { "GT_Prefab_Effect_OxygenBubbles" },
                        entity.position.GetVector2, entity.view.Parent);
                    entity.AddSpecialEffectDeath(new string[] { "GT_Prefab_Effect_DamagedOxygen" },
                        entity.position.GetVector2, entity.view.Parent);

                    break;

                // 未知砖
                case BricksEnum.UnknownBrick:
                    entity.isUnknownBrick = true;
                    attributeComponent.AddNumeric(AttributeType.AttackPower, effectValue * times);
                    // Unknown bricks carry both damage and oxygen. For example, effect value 3 on
                    // floor 120 gives AttackPower 6 and OxygenValue 30.
                    attributeComponent.AddNumeric(AttributeType.OxygenValue, effectValue * 10);
                    entity.AddSpecialEffectInjuried(new string[] { "GT_Prefab_Effect_DamagedBrick" },
                        entity.position.GetVector2, entity.view.Parent);
                    entity.AddCollisionEnterAction(ColliderDetectionConfig.BRICKS_HIT_SINK, this.gameRulesBLL.BricksHitSink);

                    // Unlike the other cases, no death sound or death effect is registered;
                    // AddAudio and AddSpecialEffect receive null instead.
                    entity.AddAudio(null, false);
                    entity.AddSpecialEffect(null, entity.position.GetVector2, entity.view.Parent);

                    break;
            }
        }

        /// <summary>
        /// 根据枚举设置路标相关
        /// </summary>
        /// <param name="placementsEnum">路标枚举</param>
        public void SetPlacements(GameEntity entity, PlacementsEnum placementsEnum) {
            GameContext game = Contexts.sharedInstance.game;

            string numbering = Analyze.Get(NumberingType.Data, NumberingAttribute.Environment, placementsEnum.ToString());
            PlacementFormat placementFormat = this.dataConfigDAL.GetPlacementData(numbering);

            entity.SetInformation(placementFormat);
            // Attributes come straight from the placement data. The base AttackPower is then
            // overwritten with the depth-scaled value, so 4 at floor 100 becomes 8.
            entity.SetAttribute(placementFormat);
            entity.SetColliderDetection();

            int times = Mathf.Max(1, game.depth.Floor / 50);//效果值倍数
            entity.attribute.AttackPower.SetBase(placementFormat.AttackPower * times);

            // Placements without a case, including Null, keep only the setup above.
            switch (placementsEnum) {
                // 地刺
                case PlacementsEnum.Spikeweed:
                    entity.isSpikeweed = true;
                    entity.AddCollisionEnterAction(ColliderDetectionConfig.STEPPED_ON_SPIKEWEED, this.gameRulesBLL.SpikeweedCollision);

                    entity.AddAudioAttackSource(new string[] { "GT_Audio_Environment_NeedleStickInjury" }, false);

                    break;
                // 远程怪物
                case PlacementsEnum.RangedMonster:
                    // Ranged and flying monster prefabs need a child named Sprite carrying an
                    // Animator, from which their animation component is built.
                    Animator rangedMonsterAnimator = entity.view.Transform.Find("Sprite").GetComponent<Animator>();
                    entity.isMonster = true;
                    entity.isRangedMonster = true;

                    entity.SetBehaviorTree();
                    entity.AddAnimation(rangedMonsterAnimator, null, null);
                    entity.AddCollisionEnterAction(ColliderDetectionConfig.TOUCH_THE_MONSTER, this.gameRulesBLL.MonsterCollision);

                    // Only the ranged monster gets an attack sound; the flying monster registers
                    // just a death sound.
                    entity.AddAudioAttackSource(new string[] { "GT_Audio_Item_BulletShooting" }, false);
                    entity.AddAudioDeathSource(new string[] { "GT_Audio_Environment_KillMonsters" }, false);

                    break;
                // 飞怪
                case PlacementsEnum.FlyingMonster:
                    Animator flyingMonsterAnimator = entity.view.Transform.Find("Sprite").GetComponent<Animator>();

                    entity.isMonster = true;
                    entity.isFlyingMonster = true;

                    entity.SetBehaviorTree();
                    entity.AddAnimation(flyingMonsterAnimator, null, null);
                    entity.AddCollisionEnterAction(ColliderDetectionConfig.TOUCH_THE_MONSTER, this.gameRulesBLL.MonsterCollision);

                    entity.AddAudioDeathSource(new string[] { "GT_Audio_Environment_KillMonsters" }, false);

                    break;
            }
        }

        /// <summary>
        /// 初始化概率表
        /// </summary>
        public void InitProbabilityTable() {
            GameContext game = Contexts.sharedInstance.game;
            // Loads the starting weights from config. This must run before RandomFloorBricks or
            // the refresh methods read game.probabilityTable.
            Dictionary<BricksEnum, float> bricksTable = this.dataConfigDAL.GetBricksProbability();
            Dictionary<PlacementsEnum, float> placementsTable = this.dataConfigDAL.GetPlacementsProbability();

            game.ReplaceProbabilityTable(
                bricksTable,
                placementsTable);
        }

        /// <summary>
        /// 刷新概率表
        /// </summary>
        public void RefreshBricksProbabilitys() {
            GameContext game = Contexts.sharedInstance.game;

            // Both new tables are built from the current ones before either is replaced.
            Dictionary<BricksEnum, float> bricksTable = this.RefreshBricksProbability();
            Dictionary<PlacementsEnum, float> placementsTable = this.RefreshPlacementsProbability();

            game.ReplaceProbabilityTable(
                bricksTable,
                placementsTable);
        }

        /// <summary>
        /// 刷新地砖类概率
        /// </summary>
        private Dictionary<BricksEnum, float> RefreshBricksProbability() {
            GameContext game = Contexts.sharedInstance.game;
            Dictionary<BricksEnum, float> olders = game.probabilityTable.BricksTable;
            Dictionary<BricksEnum, float> news = new Dictionary<BricksEnum, float>();

            float probability;
            // Only keys already in the current table are carried over. Each weight moves by its
            // configured Amplitude and is clamped to [MinValue, MaxValue]. For example, 0.30 with
            // Amplitude 0.05 and MaxValue 0.32 becomes 0.32, and a negative Amplitude moves a
            // weight down toward MinValue.
            foreach (var older in olders) {

                string numbering = Analyze.Get(NumberingType.Data, NumberingAttribute.Environment, older.Key.ToString());
                Probability format = this.dataConfigDAL.GetBrickData(numbering).Probability;

                probability = older.Value + format.Amplitude;
                // Max is applied before Min, so if MinValue exceeded MaxValue the result would be
                // MaxValue.
                probability = Mathf.Max(format.MinValue, probability);
                probability = Mathf.Min(probability, format.MaxValue);

                news.Add(older.Key, probability);
            }

            return news;
        }

        /// <summary>
        /// 刷新路标类概率
        /// </summary>
        private Dictionary<PlacementsEnum, float> RefreshPlacementsProbability() {
            GameContext game = Contexts.sharedInstance.game;
            Dictionary<PlacementsEnum, float> olders = game.probabilityTable.PlacementsTable;
            Dictionary<PlacementsEnum, float> news = new Dictionary<PlacementsEnum, float>();

            float probability;
            foreach (var older in olders) {

                string numbering = Analyze.Get(NumberingType.Data, NumberingAttribute.Environment, older.Key.ToString());
                Probability format = this.dataConfigDAL.GetPlacementData(numbering).Probability;

                // Applies the same shift and clamp as for bricks, using the placement data's
                // Probability block.
                probability = older.Value + format.Amplitude;
                probability = Mathf.Max(format.MinValue, probability);
                probability = Mathf.Min(probability, format.MaxValue);

                news.Add(older.Key, probability);
            }

            return news;
        }
    }
}
