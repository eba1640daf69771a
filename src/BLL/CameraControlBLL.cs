/*
 * Moves the main camera horizontally toward the controlled role. It keeps the camera's height,
 * uses z = -10 and clamps x between the camera bounds.
 */
using UnityEngine;

namespace BLL
{
    //镜头跟随
    public class CameraControlBLL
    {
        public void MoveToTarget()
        {
            var context = Contexts.sharedInstance.game;
            var role = context.controllableEntity;
            var camera = Camera.main.transform;

            Vector3 pos = new Vector3(role.position.x, camera.position.y, -10);

            pos.x = Mathf.Max(context.camera.MinWidth,pos.x);
            pos.x = Mathf.Min(pos.x,context.camera.MaxWidth);

            // MoveTowards limits each call to 1 unit. A camera at x 0 with a target at x 5 reaches
            // x 1 after one call.
            camera.position = Vector3.MoveTowards(camera.position ,pos, 1);
        }
    }
}
