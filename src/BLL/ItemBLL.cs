/*
 * Spawns the player's drill, shield and drone from numbering ids at the player's transform and
 * wraps each in a game entity. The drill gets an animation component, the drone gets its data and
 * a behavior tree, and the shield's material goes into the shield component, which is read back
 * through game.shield. RefreshShield tweens that material's _DissolveAmount toward the stored
 * shield value over one second. Every create method needs a controllable entity with a view to
 * exist first.
 */
using DAL;
using DG.Tweening;
using UnityEngine;

namespace BLL
{
    public class ItemBLL
    {
        private ItemDAL itemDAL = new ItemDAL();
        private GameRulesBLL gameRulesBLL = new GameRulesBLL();
        private ReadDataConfigDAL readDataConfigDAL = new ReadDataConfigDAL();
        
        public void CreateDrill(string numbering)
        {
            var game = Contexts.sharedInstance.game;

            var spawnpoint = game.controllableEntity.view.Transform;
            var gameObject = itemDAL.CreateItem(numbering, spawnpoint);
            var animator = gameObject.GetComponent<Animator>();

            var drillEntity = gameObject.SetConstitute(game);
            drillEntity.isDrill = true;

            // The animator is taken from the spawned item's root object.
            drillEntity.AddAnimation(animator, null, null);
        }

        public void CreateShield(string numbering)
        {
            var game = Contexts.sharedInstance.game;

            var spawnpoint = game.controllableEntity.view.Transform;

            var gameObject = itemDAL.CreateItem(numbering, spawnpoint);
            // The stored SpriteRenderer material is the one RefreshShield later animates.
            var material = gameObject.GetComponent<SpriteRenderer>().material;

            var shieldEntity = gameObject.SetConstitute(game);
            // The shield value starts at 0.0, the same value ShieldRecover writes when the shield
            // regrows.
            shieldEntity.AddShield(material, 0.0f);
        }

        public void RefreshShield()
        {
            var shield = Contexts.sharedInstance.game.shield;
            // The target is whatever GameRulesBLL last wrote into shield.Value, such as 1.2 after
            // the shield breaks or 0.0 when it regrows.
            shield.Material.DOFloat(shield.Value, "_DissolveAmount", 1.0f);
        }

        public void CreateDrone(string numbering)
        {
            var game = Contexts.sharedInstance.game;

            var spawnpoint = game.controllableEntity.view.Transform;
            var data = readDataConfigDAL.GetDroneData(numbering);
            var gameObject = itemDAL.CreateItem(numbering, spawnpoint);

            var droneEntity = gameObject.SetConstitute(game);
            droneEntity.isDrone = true;
            // Data is loaded before the prefab is created and applied before the behavior tree is
            // set.
            droneEntity.SetInformation(data);
            droneEntity.SetBehaviorTree();
        }
    }
}
