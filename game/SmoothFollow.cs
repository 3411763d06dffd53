/*
 * Each late frame, places this object behind the target along this object's own facing, then lifts
 * it and shifts it sideways, without smoothing; it also records unscaled frame time.
 */
using UnityEngine;

[System.Serializable]
public partial class SmoothFollow : MonoBehaviour
{
 public Transform target;
 public float distance;
 public float height;
 public float heightDamping;
 public float rotationDamping;
 public float yShift;
 public float xShift;
 public float deltaTime;
 public float lastFrame;

 public SmoothFollow()
 {
  distance = 5.55f;
  height = 5.0f;
  heightDamping = 2.0f;
  rotationDamping = 3.0f;
  yShift = 1f;
 }
 
 public virtual void LateUpdate()
 {
  // lastFrame starts at 0, so the first deltaTime equals the whole time since startup.
  deltaTime = Time.realtimeSinceStartup - lastFrame;
  lastFrame = Time.realtimeSinceStartup;
  if (!target)
  {
   return;
  }
  transform.position = target.position;
  // The offset uses this object's rotation, not the target's; with distance 5.55 it lies 1.5 ×
  // 5.55 = 8.325 units back along its forward axis.
  transform.position = (transform.position - (((transform.rotation * (1.5f * Vector3.forward)) * distance)));
  // Lift and sideways shift are fixed at 1 and 3 units; height, xShift and yShift are not used
  // here.
  var fHeight = transform.position.y + 1f;
  var heightPosition = transform.position;
  heightPosition.y = fHeight;
  transform.position = heightPosition;
  float fXShift = transform.position.x + 3f;
  var shiftPosition = transform.position;
  shiftPosition.x = fXShift;
  transform.position = shiftPosition;
 }
 
 public virtual void Main()
 {
 }
}
