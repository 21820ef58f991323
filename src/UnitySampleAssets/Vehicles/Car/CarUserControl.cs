/*
 * Drives a CarController from cross-platform axis input while presenting it as a horse. Each
 * physics step shows the speed, picks a gallop, walk-back or trot animation and sound from the
 * vertical axis, and starts a one-second jump when space was pressed. Update only records the key
 * press as a flag, and FixedUpdate consumes it. Animations switch only when PlayerPrefs
 * "GameStart" is 1 and no jump is running.
 */
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.UI;

namespace UnitySampleAssets.Vehicles.Car
{
    [RequireComponent(typeof (CarController))]
    public class CarUserControl : MonoBehaviour
    {
        public  GameObject GallopSound, JumpSound;

        public GameObject horseRunAnim;
        public Texture leftarrow;
        public Text sppedtext;
        public GameObject car1ontruck;
        private CarController car; // The car controller we want to use.
        public float h;
        private float count;
        private bool jump;
        private bool jumpPressed;
        private void Awake()
        {
            // get the car controller
            car = GetComponent<CarController>();
        }


        private void FixedUpdate()
        {
            int speedx =(int)car.CurrentSpeed;
            // Negative speeds are shown as 0.
            if (speedx <= 0) { speedx = 0; }
            sppedtext.text = string.Empty + speedx;
                // pass the input to the car!
            h = CrossPlatformInputManager.GetAxis("Horizontal");
            float v = CrossPlatformInputManager.GetAxis("Vertical");
        

            int isstart=    PlayerPrefs.GetInt("GameStart");
            // While jump is true none of these branches run, so the jump animation is not replaced
            // mid-jump.
            if (v > 0 && jump == false && isstart == 1)
            {
            
                GallopSound.SetActive(true);
                JumpSound.SetActive(false);
                horseRunAnim.animation.Play("Gallop");





            }
            else if (v < 0 && jump == false && isstart == 1)
            {
                horseRunAnim.animation.Play("WalkBack");
                JumpSound.SetActive(false);
                GallopSound.SetActive(false);
            }

            else if (v == 0 && isstart == 1&& jump == false)

            {
                GallopSound.SetActive(false);
                JumpSound.SetActive(false);
                horseRunAnim.animation.Play("Trot");

            }
           
           
           if (jumpPressed)
            {
                jumpPressed = false;
                jump = true;
                JumpSound.SetActive(true);
                horseRunAnim.animation.Play("Jump");
                // After one second jumptime clears jump, letting the movement animations resume.
                Invoke("jumptime",1f);

            }
          
            // The car moves every step, whatever GameStart or jump hold.
            car.Move(h, v);
        }
        private void Update()
        {
            // GetKeyDown is true for a single frame, which may fall between physics steps, so the
            // press is kept as a flag until FixedUpdate reads it.
            if (Input.GetKeyDown("space")) jumpPressed = true;
        }
        void jumptime()
        {
            jump = false;
        }



    }



}
