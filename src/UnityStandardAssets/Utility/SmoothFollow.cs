/*
 * Chase camera that trails a target from behind and above, exposed as a static singleton.
 * LateUpdate eases the camera's yaw toward the target's yaw and its height toward the target's
 * height plus height. It then places the camera distance units behind the target along that eased
 * yaw and turns it to face the target.
 */
using UnityEngine;


namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        static SmoothFollow instance;
        
        [SerializeField] private Transform target;
        [SerializeField] private float rotationDamping;
        [SerializeField] private float heightDamping;
        [SerializeField] private float distance = 10.0f;
        [SerializeField] private float height = 5.0f;




        public static SmoothFollow Instance
        {
            get { return instance; }
        }


        void Awake()
        {
            instance = this;
        }
       


        void  Start()
       
        {

        }
        /// <summary>
        /// Runs after every Update call, so the target has already moved this frame when the camera
        /// follows.
        /// </summary>
        void LateUpdate()
        {
            

            if (!target)
                return;

            // Calculate the current rotation angles
            float wantedRotationAngle = target.eulerAngles.y;
            float wantedHeight = target.position.y + height;

            // Each frame closes a fraction rotationDamping * deltaTime of the gap; a damping of 2
            // at 0.02 s closes 4%, and a damping of 0 leaves that value unchanged.
            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);


            // Convert the angle into a rotation
            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);


            transform.position = target.position;
            // Backs off distance units against the damped yaw's forward, so at yaw 0 and distance
            // 10 the camera sits 10 units behind on z before its height is replaced.
            transform.position -= currentRotation * Vector3.forward * distance;



            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);


            // Always look at the target
            transform.LookAt(target);

        }
    }
}
