/*
 * Acts as an on-screen joystick that steers the player's CharacterController. A touch that hits
 * this object's GUI texture captures the stick. While that finger stays in the left quarter of the
 * screen, the knob follows it within a clamped radius, the player turns and moves, and a walk or
 * run clip plays. Releasing the stick snaps the knob back, plays the next idle clip, and on every
 * second release moves the camera to the side view after two seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayerJoyStick : MonoBehaviour 
{
	public Transform player;
	private CharacterController controller;
	public GameObject MainCamera;
	public GameObject FrontCamera;
	public GameObject SideCamera;
	public GameObject CameraViewPoint;
	public GameObject CameraViewPointSide;
	private int counter;
	private bool isMovingBackWard;
	private Vector3 joystickOriginalPos;
	private Vector3 joyDelta;
	private Transform joyTrans;
	private bool isJoyStickTouched;
	private float distanceSpeed;
	private ClickListeners mClickListener;
	private string[] AnimationClipsIdle ;
	private string[] AnimationClipsWalk ;
	/// <summary>
	/// speed is set to 6 or 12 by moveJoyStick and scales both turning and movement. touchToWatch
	/// is -1 while no finger holds the stick.
	/// </summary>
	float speed = 1f;
	public float playerSpeed=0.5f;
	public float maxJoyDelta=0.05f;
	int touchToWatch=-1;
	/// <summary>
	/// Starts at 3, so the first idle clip played is idle_01.
	/// </summary>
	int animIndex = 3;
	// Use this for initialization
	void Start () 
	{
		counter = 1;
		CameraViewPoint = GameObject.Find("CameraViewPoint");
		CameraViewPointSide = GameObject.Find("CameraViewPointSide");
		joyTrans = transform;
		// The rest position is the GUI texture's own position, in the same 0 to 1 screen units
		// that moveJoyStick compares touches against.
		joystickOriginalPos=transform.position;
		controller = player.gameObject.GetComponent<CharacterController>();
		AnimationClipsIdle = new string[]{"roar", "butting_heads", "idle_01", "idle_02", "idle_03", "idle_eat", "surprised" , "stand_pose"};
		AnimationClipsWalk = new string[]{"walk_back", "walk", "run_fast"};
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!StaticVariables.game_Pause) 
		{
			// Only the first touch that hits the stick texture is captured. Its index, not its
			// finger id, is stored in touchToWatch.
			if (Input.touchCount > 0 && !isJoyStickTouched) 
			{
				for(int i = 0;i<Input.touchCount;i++)
				{
					if (guiTexture != null) 
					{
						if (guiTexture.HitTest(Input.GetTouch(i).position))
						{
							isJoyStickTouched = true;
							touchToWatch=i;
							break;
						}
					}
				}
			} 
			else if (Input.touchCount == 0 && isJoyStickTouched && !StaticVariables.isJumpButton)
			{
				isJoyStickTouched = false;
				joyTrans.position=joystickOriginalPos;
				touchToWatch=-1;
                StaticVariables.isHorseMoving = false;
                runIdleAnim();
				print ("JoystickTouch");
			}

            // Every frame the stick is held, the camera is set back to the rear view point, which
            // undoes any switch to the side view.
            if (isJoyStickTouched)
            {
                MainCamera.GetComponent<SmoothFollowCSharp>().target = CameraViewPoint.transform;
                MainCamera.GetComponent<SmoothFollowCSharp>().distance = 267.1f;
                MainCamera.GetComponent<SmoothFollowCSharp>().height = 68.5f;
                if (Input.touchCount > 0)
                {
                    // Steering continues only while the watched finger is in the left quarter of
                    // the screen; anywhere else the stick is released.
                    if (Input.GetTouch(touchToWatch).position.x < Screen.width / 4)
                    {
                        // While the player's ClickListeners reports an attack, the stick stays
                        // captured, but the knob and player do not move.
                        if (!player.GetComponent<ClickListeners>().isBearAttacking)
                        {
                            joyTrans.position = moveJoyStick();
                            moveHorseWithRotation();
                            StaticVariables.isHorseMoving = true;
                       }
                    }
                    else
                    {
                        isJoyStickTouched = false;
                        joyTrans.position = joystickOriginalPos;
                        StaticVariables.isHorseMoving = false;
                        runIdleAnim();
                    }
                }
            }
		}
	}

    IEnumerator changeCameraToSide()
    {
        yield return new WaitForSeconds(2.0f);
        MainCamera.GetComponent<SmoothFollowCSharp>().target = CameraViewPointSide.transform;
        MainCamera.GetComponent<SmoothFollowCSharp>().distance = 336.0f;
        MainCamera.GetComponent<SmoothFollowCSharp>().height = 148.0f;
        Debug.Log("Coming in idle animation function");
    }

	Vector3 moveJoyStick()
	{
		// The touch is turned into a fraction of the screen size, from 0 to 1 on each axis.
		float ix=Input.GetTouch(touchToWatch).position.x/Screen.width;
		float iy=Input.GetTouch(touchToWatch).position.y/Screen.height;
		
		// The offset from rest is clamped to maxJoyDelta. With the default of 0.05, a touch 0.2 to
		// the right puts the knob only 0.05 right of rest.
		Vector3 touchPos = Vector3.ClampMagnitude(new Vector3(ix-joystickOriginalPos.x,iy-joystickOriginalPos.y,0),maxJoyDelta)+ joystickOriginalPos;
		
		// The sideways offset goes into z, which moveHorseWithRotation uses as the turn amount.
		// The vertical offset, negated, goes into x.
		joyDelta = new Vector3(-1*(touchPos.y-joystickOriginalPos.y),(0), touchPos.x-joystickOriginalPos.x);
		
		distanceSpeed = Vector3.Distance(touchPos,joystickOriginalPos);
		
		// This reads the knob position from the previous frame, because Update only assigns the
		// returned position after this method finishes.
		if (joyTrans.position.y < 0.11)
		{
			isMovingBackWard = true;
		}
		else
		{
			isMovingBackWard = false;
		}
		// Below 0.04 from rest, or when moving backward, the walk_back clip plays. From 0.04 to
		// 0.07 the walk clip plays. Above 0.07 the run_fast clip plays at double speed. The clamp
		// means the run case needs maxJoyDelta set above 0.07.
		if(distanceSpeed < 0.04 || isMovingBackWard)
		{
			speed = 6;
			if(isJoyStickTouched && !StaticVariables.isJumpButtonPressed)
			{				
				runWalkAnim(0);
			}
		}
		else if(distanceSpeed >= 0.04 && distanceSpeed<= 0.07)
		{
			speed = 6;
			if(isJoyStickTouched && !StaticVariables.isJumpButtonPressed)
			{				
				runWalkAnim(1);
			}
		} 
		else if(distanceSpeed >0.07)
		{
			speed = 12;
			if(isJoyStickTouched && !StaticVariables.isJumpButtonPressed)
			{				
				runWalkAnim(2);
			}
		}
		return touchPos;
	}
	
	/// <summary>
	/// Called on every release of the stick, both from this class and from outside it.
	/// </summary>
	public void runIdleAnim()
	{
		isJoyStickTouched = false;
	    // Each call plays the next clip in the list. After index 7 it wraps to 1, so roar at index
	    // 0 is never played by this method.
	    player.animation.Play (AnimationClipsIdle [animIndex]);
		animIndex ++;
		if(animIndex >7)
		{
			animIndex = 1;
		}
		counter ++;
		// counter starts at 1 and goes up on each call. The first call makes it 2, so the
		// side-camera switch starts on the first release and then on every second release.
		if(counter % 2 == 0)
		{
			StartCoroutine (changeCameraToSide());
		}
	}
	
	public void runWalkAnim(int animIndexX)
	{
        if (!StaticVariables.isHorseDead)
        {
            player.animation.Play(AnimationClipsWalk[animIndexX]);
        }
    }
	
	public void moveHorseWithRotation() 
	{
        if (!StaticVariables.isHorseDead)
        {
            // The turn uses no deltaTime, so it is per frame. A knob 0.03 to the right at speed 6
            // turns 0.36 degrees each frame.
            player.Rotate(player.up * joyDelta.z * speed * 2f);
            if (isMovingBackWard)
            {
                // Movement is scaled by deltaTime. With playerSpeed 0.5 and speed 6, the player
                // moves 3 units per second along its own forward axis, or backward when
                // isMovingBackWard is set.
                controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * speed * playerSpeed * -1));
            }
            else
            {
                controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime *  playerSpeed * speed));
            }
            StaticVariables.isHorseMoving = true;
        }
	}
}
