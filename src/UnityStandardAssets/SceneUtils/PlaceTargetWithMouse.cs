/*
 * On a left click, casts a ray from the main camera through the mouse and moves this object to the
 * hit point, lifted along the surface normal.
 */
using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;

        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                {
                    // With offset 1.5 on flat ground, the object lands 1.5 units above the hit.
                    // setTargetOn then gets a SetTarget message with this transform.
                    transform.position = hit.point + hit.normal*surfaceOffset;
                    if (setTargetOn != null)
                        setTargetOn.SendMessage("SetTarget", transform);

                }
            }
        }
    }
}
