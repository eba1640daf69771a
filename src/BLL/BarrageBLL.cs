/*
 * Spawns bullets for a shooting entity and fans them into a spread. FireBullet builds one bullet
 * from an item prefab and links it to its creator. It routes the bullet's trigger hits to
 * GameRulesBLL.BulletCollider and schedules its destruction after lifeTime. FireBarrage calls
 * FireBullet count times, turning a shared direction vector by angle before each shot and using it
 * as that bullet's velocity.
 */
using Common;
using DAL;
using UnityEngine; 

namespace BLL
{
    public class BarrageBLL
    {
        private ItemDAL itemDAL = new ItemDAL();
        private GameRulesBLL gameRulesBLL = new GameRulesBLL();
        private ReadDataConfigDAL readDataConfigDAL = new ReadDataConfigDAL();

        /// <summary>
        /// 发射子弹
        /// </summary>
        /// <param name="numbering"></param>
        /// <param name="position"></param>
        public GameEntity FireBullet(GameEntity entity, Vector2 position, string numbering, float lifeTime)
        {
            var game = Contexts.sharedInstance.game;

            var gameObject = itemDAL.CreateBullet(numbering, position);
            var bulletEntity = gameObject.SetConstitute(game);
            // The creator stored here is what BulletCollider reads to decide whether the hit
            // damages the player or a monster.
            bulletEntity.AddBullet(entity);

            bulletEntity.SetColliderDetection();
            bulletEntity.AddTriggerEnterAction(ColliderDetectionConfig.BULLET_HIT, gameRulesBLL.BulletCollider);
            // Every bullet gets a fixed lifetime here, whatever it hits.
            bulletEntity.Destroy(lifeTime);

            return bulletEntity;
        }

        /// <summary>
        /// 发射弹幕
        /// </summary>
        /// <param name="numbering"></param>
        /// <param name="position"></param>
        /// <param name="count"></param>
        public void FireBarrage(GameEntity entity, Vector2 position, string numbering, int count, float lifeTime, float speed, float angle, Vector3 direction)
        {
            if (count % 2 == 0)
            {
                // The start is turned one step past the first bullet, because the loop turns by
                // -angle before each shot. For count 4 and angle 10 it starts at 5 + 10*2 = 25, so
                // the bullets fly at 15, 5, -5 and -15 degrees, evenly around the given direction.
                direction = Quaternion.AngleAxis((angle / 2) + (angle * (count / 2)), Vector3.forward) * direction;
            }
            else
            {
                // For count 3 and angle 10 the start is 10*(1+1) = 20, so the bullets fly at 10, 0
                // and -10 degrees, with the middle one on the given direction.
                direction = Quaternion.AngleAxis(angle * ((count / 2) + 1), Vector3.forward) * direction;
            }

            for (int i = 0; i < count; i++)
            {
                var bulletEntity = FireBullet(entity, position, numbering, lifeTime);
                // A null bullet ends the spread early; bullets already fired keep flying.
                if (bulletEntity == null)
                    return;
                
                // The turn comes before the velocity is set, which is why the start offset above
                // is one step wider than the first bullet's angle.
                direction = Quaternion.AngleAxis(-angle, Vector3.forward) * direction;
                bulletEntity.colliderDetection.Rigidbody2D.velocity = direction * speed;
            }
        }
    }
}
