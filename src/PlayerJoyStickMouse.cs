/*
 * Drives a player character from an on-screen joystick texture, using touches on Android and iOS
 * and the left mouse button elsewhere. While the stick is held, moveJoyStick turns the pointer
 * position into a clamped stick offset, a speed tier and a walk animation. moveHorseWithRotation
 * then turns and moves the CharacterController from that offset. Releasing the stick snaps it
 * back, clears the shared moving flag and plays an idle clip. Start must run first to cache the
 * controller, the clip names and the stick's rest position.
 */
using UnityEngine;
using System.Collections;

public class PlayerJoyStickMouse : MonoBehaviour 
{
	public Transform player;
	/// <summary>
	/// Speed tier multiplier set by moveJoyStick (0.5, 1.5 or 5), applied to both turning and
	/// forward movement.
	/// </summary>
	private float speed = 1f;
	public float playerSpeed = 0.5f;
	public bool isMovingBackWard;
	
	/// <summary>
	/// Largest offset of the stick from its rest position, in screen-fraction units, that the
	/// pointer can produce.
	/// </summary>
	public float maxJoyDelta = 0.05f;
	private Vector3 joystickOriginalPos;
	private Vector3 joyDelta;
	private Transform joyTrans;
	private bool isJoyStickTouched = false;
	
	public GameObject CameraViewPoint;
	public GameObject CameraViewPointSide;
	public GameObject MainCamera;
	public GameObject FrontCamera;
	public GameObject SideCamera;
	private CharacterController controller;
	
	private int animIndex = 1;
	private float distanceSpeed ;
	private ClickListeners mClickListener;
	private string[] AnimationClipsIdle;
	private string[] AnimationClipsWalk;
	
	private Vector3 TouchPosition;
    /// <summary>
    /// Finger holding the stick, or -1 when none, so that only that finger's release resets the
    /// stick.
    /// </summary>
    private int fingerId = -1;
		
	void Start ()
	{
		counter = 1;
		CameraViewPoint = GameObject.Find ("CameraViewPoint");
		CameraViewPointSide = GameObject.Find ("CameraViewPointSide");
		joyTrans = transform;
		joystickOriginalPos = transform.position;
		AnimationClipsIdle = new string[]{"roar", "butting_heads", "idle_01", "idle_02", "idle_03", "idle_eat","surprised","stand_pose"};
		AnimationClipsWalk = new string[]{"walk_back", "walk","run_fast"};
		controller = player.GetComponent<CharacterController>();
	}
	
	int counter;
	
	void Update ()
	{
        if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
        {
            // Recomputed from scratch each frame; only the first touch that hits the texture sets
            // the touch position and finger.
            isJoyStickTouched = false;
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (guiTexture != null)
                {
                    if (this.guiTexture.HitTest(Input.GetTouch(i).position) && !isJoyStickTouched)
                    {
                        TouchPosition = Input.GetTouch(i).position;
                        isJoyStickTouched = true;
                        fingerId = Input.GetTouch(i).fingerId;
                    }
                }

                if (Input.GetTouch(i).phase == TouchPhase.Ended)
                {
                    if (Input.GetTouch(i).fingerId == fingerId)
                    {
                        isJoyStickTouched = false;
                        joyTrans.position = joystickOriginalPos;
                        fingerId = -1;
                        StaticVariables.isHorseMoving = false;
                        runIdleAnim();
                        print("JoystickTouch");
                    }
                }
            }
        }
        else
        
		if (Input.GetMouseButtonDown (0))
		{
			if (guiTexture != null)
			{
				if (this.guiTexture.HitTest (Input.mousePosition))
				{
					isJoyStickTouched = true;
				}
			}
		}
		else if (Input.GetMouseButtonUp (0))
		{
			isJoyStickTouched = false;
			joyTrans.position = joystickOriginalPos;
			StaticVariables.isHorseMoving = false;
			runIdleAnim();
		}

		if (isJoyStickTouched)
		{
			// Re-points the follow camera at the front view point every frame the stick is held,
			// which overrides any side view set by changeCameraToSide.
			MainCamera.GetComponent<SmoothFollowCSharp>().target = CameraViewPoint.transform;
			MainCamera.GetComponent<SmoothFollowCSharp>().distance = 267.1f;
			MainCamera.GetComponent<SmoothFollowCSharp>().height = 68.5f;
			joyTrans.position = moveJoyStick ();	
			moveHorseWithRotation ();
		}
	}

	Vector3 moveJoyStick ()
	{
		float x = Input.mousePosition.x / Screen.width;
		float y = Input.mousePosition.y / Screen.height;
        if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
        {
			x = TouchPosition.x / Screen.width;
			y = TouchPosition.y / Screen.height;
        }
		// Example: rest at (0.1, 0.1) and pointer at (0.2, 0.1) give offset (0.1, 0), which is
		// clamped to length 0.05, so newPos is (0.15, 0.1).
		Vector3 newPos = (Vector3.ClampMagnitude(new Vector3(x - joystickOriginalPos.x, y - joystickOriginalPos.y, 0f), maxJoyDelta)) + joystickOriginalPos;

		// The horizontal offset becomes the turn amount in z, and the vertical offset is stored
		// negated in x, which moveHorseWithRotation does not read.
		joyDelta = new Vector3(-1 * (newPos.y - joystickOriginalPos.y), 0f, newPos.x - joystickOriginalPos.x);

		distanceSpeed = Vector3.Distance (newPos, joystickOriginalPos);

		// joyTrans still holds the previous frame's position here, because Update assigns newPos
		// only after this method returns.
		if(joyTrans.position.y<0.11)
		{
			isMovingBackWard = true;
		}else{
			isMovingBackWard = false;
		}

		// Tiers by offset length: under 0.04, or moving backward, gives speed 0.5; 0.04 to 0.07
		// gives 1.5; above 0.07 gives 5. The example offset of 0.05 picks the walk clip at 1.5.
		// Animations are skipped while the jump button is pressed.
		if (distanceSpeed < 0.04 || isMovingBackWard == true)
		{
			speed = 0.5f;
			if (isJoyStickTouched && !StaticVariables.isJumpButtonPressed)
			{
				runWalkAnim (0);
			}
			
			if (StaticVariables.isJumpButtonPressed == false)
			{
				runWalkAnim (0);
			}
		}
		else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07)
		{
			speed = 1.5f;
			if (isJoyStickTouched && !StaticVariables.isJumpButtonPressed)
			{
				runWalkAnim (1);
			}
			
			if (StaticVariables.isJumpButtonPressed == false)
			{
				runWalkAnim (1);
			}
		}
		else if (distanceSpeed > 0.07)
		{	
			speed = 5f;
			if (StaticVariables.isJumpButtonPressed == false)
			{
				runWalkAnim (2);
			}
		}
		return newPos;
	}
	
	IEnumerator changeCameraToSide ()
	{
		// Runs two seconds after being started, and the view only stays on the side point until
		// the stick is held again.
		yield return new WaitForSeconds  (2f);
		
		MainCamera.GetComponent<SmoothFollowCSharp>().target = CameraViewPointSide.transform;
		MainCamera.GetComponent<SmoothFollowCSharp>().distance = 336.0f;
		MainCamera.GetComponent<SmoothFollowCSharp>().height = 148f;
		Debug.Log ("Coming in idle animation function");
		
	}

	public void runIdleAnim ()
	{
		player.animation.Play (AnimationClipsIdle [animIndex]);
		
		// Cycles through indices 1 to 7 of the idle list, wrapping back to 1, so entry 0 is not
		// played from here.
		animIndex++;
		if (animIndex > 7)
		{
			animIndex = 1;
		}
		// counter starts at 1 in Start, so the side-camera coroutine starts on the first, third,
		// fifth and later odd calls (counter 2, 4, 6).
		counter++;
		if (counter%2 == 0)
		{
			StartCoroutine (changeCameraToSide ());
		}
	}
	
	public void runWalkAnim (int animIndexX)
	{
		player.animation.Play (AnimationClipsWalk [animIndexX]);
	}
	
	public void moveHorseWithRotation ()
	{
		// Turn per frame is the offset's x times speed times 4 degrees, for example 0.05 * 1.5 * 4
		// = 0.3, and does not depend on frame time.
		player.Rotate (player.up * joyDelta.z * speed * 4);
		
		// Backward moves at a fixed 10 units per second, while forward uses playerSpeed * speed,
		// for example 0.5 * 5 = 2.5 units per second.
		if (isMovingBackWard == true)
		{
			controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime * 10 * -1));
		}
		else
		{
			controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime * playerSpeed * speed));
		}
		StaticVariables.isHorseMoving = true;
	}
}
