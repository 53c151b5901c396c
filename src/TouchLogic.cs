/*
 * A touch camera controller. After a level load it runs an opening zoom from MaxZoom to StartZoom.
 * Each frame it raycasts each touch's world point and sends phase messages to this object and to
 * the collider under the finger. It then scrolls vertically with a single delayed drag and
 * pinch-zooms with two fingers. Last, it clamps the orthographic size and the camera height, so
 * every input path ends inside those bounds.
 */
using UnityEngine;

public class TouchLogic : MonoBehaviour {

	private const float TouchRadius = 0.1f;
	private const float MinScrollY = 1.5f;
	private const float MaxScrollY = 7f;
	private const float ScrollSpeed = 1f;
	/// <summary>
	/// This is compared with the sqrMagnitude of the per-frame delta, so it means 4.5 pixels of
	/// movement in one frame.
	/// </summary>
	private const float MinMovementToDrag = 20.25f;
	/// <summary>
	/// A drag can start only this many seconds after touch 0 began, so short taps don't scroll.
	/// </summary>
	private const float DragAfterSeconds = 0.225f;
	private const float MinZoom = 2f;
	private const float MaxZoom = 3.5f;
	private const float ZoomSpeed = 0.25f;
	private const float StartZoom = 2.75f;
	private const float ZoomInDuration = 2.5f;


	private RaycastHit2D _rayHitInfo2D;
	private Camera _camera;
	private Vector3 _hitPosition;
	[HideInInspector]
	public int touch2Watch = 64;
	/// <summary>
	/// Set to the loop index before each touch's messages are sent, so it holds that touch while
	/// the receivers run.
	/// </summary>
	public static int currTouch = 0;
	private TouchPhase lastTouchPhase;
	private float timeMoved;
	private bool _dragging;
	private float _startTime;
	private bool _mapStart;

	void OnLevelWasLoaded(int level) {
		// Each level load restarts the zoom-in from MaxZoom.
		_mapStart = true;
		_startTime = Time.time;
		_camera.orthographicSize = MaxZoom;
	}

	void Awake() {
		_camera = GetComponent<Camera>();
		_camera.orthographicSize = MaxZoom;
	}

	protected void Update() {

		if (_mapStart) {
			// At 1.25 s, t = 0.5 and SmoothStep gives 3.125, halfway from 3.5 to 2.75; once t
			// passes 1 after 2.5 s, the animation stops. Pinch changes made while it runs are
			// overwritten the next frame.
			float t = (Time.time - _startTime)/ZoomInDuration;
			_camera.orthographicSize = Mathf.SmoothStep(MaxZoom, StartZoom, t);
			if (t > 1) {
				_mapStart = false;
			}
		}


		if (Input.touches.Length <= 0) {
			//No Touches
		} else { //Check for every touch
			for (int i = 0; i < Input.touchCount; i++) {
				
				currTouch = i;
				
				Vector2 tapPoint = _camera.ScreenToWorldPoint(Input.GetTouch(i).position);
				// A zero-direction raycast picks only a collider right at the point, while the
				// TouchRadius overlap circle is more forgiving and is what Ended uses.
				_rayHitInfo2D = Physics2D.Raycast(tapPoint, Vector2.zero);
				Collider2D hitCollider = Physics2D.OverlapCircle(tapPoint, TouchRadius);

				switch(Input.GetTouch(i).phase) {
					case TouchPhase.Began:
						
						// Without options, SendMessage reports an error when this GameObject has
						// no receiver; the 2D messages use DontRequireReceiver.
						SendMessage("OnTouchBeganAnyWhere");


						if (_rayHitInfo2D.collider != null) {
							_rayHitInfo2D.transform.gameObject.SendMessage("OnTouchBegan2D", SendMessageOptions.DontRequireReceiver);
						}
						
						break;
					case TouchPhase.Ended:
						
						SendMessage("OnTouchEndedAnywhere");
						
						// _dragging still holds the previous frame's value here, because the drag
						// block runs after the switch. So lifting a finger after a scroll doesn't
						// press what is under it.
						if (hitCollider != null  && Input.touchCount == 1 && _dragging == false) {
							hitCollider.gameObject.SendMessage("OnTouchEnded2D", SendMessageOptions.DontRequireReceiver);
						}
						break;
					case TouchPhase.Moved:
						
						SendMessage("OnTouchMovedAnywhere");
						
						if (_rayHitInfo2D.collider != null) {
							_rayHitInfo2D.transform.gameObject.SendMessage("OnTouchMoved2D", SendMessageOptions.DontRequireReceiver);
						}
						break;
					case TouchPhase.Stationary:
						
						SendMessage("OnTouchStayedAnywhere");
						
						if (_rayHitInfo2D.collider != null) {
							_rayHitInfo2D.transform.gameObject.SendMessage("OnTouchStayed2D", SendMessageOptions.DontRequireReceiver);
						}
						break;
				}

				//Drag
				if (Input.touchCount == 1 ) {
					if(Input.GetTouch (0).phase == TouchPhase.Moved) {
						Vector2 direction = Input.GetTouch(0).deltaPosition;
						// The transform moves against the finger's vertical delta: a 30-pixel
						// upward move at 60 fps moves it by -30 * 1 / 60 = -0.5 units.
						if (direction.sqrMagnitude > MinMovementToDrag && Time.time > timeMoved + DragAfterSeconds) {
							transform.Translate(0, -direction.y * ScrollSpeed * Time.deltaTime, 0);
							_dragging = true;

						}
					} else {
						// Any phase of the single touch other than Moved, or a second finger, ends
						// the drag.
						_dragging = false;
					}
				} else {
					_dragging = false;
				}
				
				// Records when touch 0 began, which gates DragAfterSeconds; this is checked on
				// every loop pass, whatever i is.
				if(Input.GetTouch (0).phase == TouchPhase.Began) {
					timeMoved = Time.time;
				}
				

				//Zoom, once a frame: it reads touches 0 and 1 whichever touch the loop is on.
				if (Input.touchCount == 2 && i == 0) {

					Touch touchZero = Input.GetTouch(0);
					Touch touchOne = Input.GetTouch(1);

					// Find the position in the previous frame of each touch.
					Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
					Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
					
					// Find the magnitude of the vector (the distance) between the touches in each frame.
					float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
					float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

					// Find the difference in the distances between each frame.
					float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

					// Fingers moving apart make the difference negative and shrink
					// orthographicSize, zooming in: going from 100 to 120 pixels apart at 60 fps
					// gives -20 * 0.25 / 60 ≈ -0.083.
					_camera.orthographicSize += deltaMagnitudeDiff * ZoomSpeed * Time.deltaTime;

				}



			}
		}
		SimulateTouch();

		// This clamp runs after both the opening animation and the pinch, so the size ends each
		// frame within 2..3.5.
		if (_camera.orthographicSize < MinZoom) {
			_camera.orthographicSize = MinZoom;
		}

		if (_camera.orthographicSize > MaxZoom) {
			_camera.orthographicSize = MaxZoom;	
		}

		// Keeps the camera between y 1.5 and 7; when clamping, x is taken from this transform's
		// position.
		if (_camera.transform.position.y < MinScrollY) {
			_camera.transform.position = new Vector3(transform.position.x, MinScrollY, _camera.transform.position.z);
		}
		
		if (_camera.transform.position.y > MaxScrollY) {
			_camera.transform.position = new Vector3(transform.position.x, MaxScrollY, _camera.transform.position.z);
		}
	}
	
	private void SimulateTouch() {
	}
}
