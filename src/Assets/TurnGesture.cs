/*
 * Turns circular finger or mouse motion into a steering value from -1 to 1, which is handed to ru
 * each frame. Update zeroes the shared turnPower and sends each usable touch, or the mouse when
 * there are no touches, to UpdateTurnTouch. Each touch keeps its own TurnTouch state.
 * UpdateTurnTouch tracks a lagging point, unwraps the direction from it to the finger into a
 * continuous angle, and adds a weighted turn to turnPower. Update clamps the total afterwards.
 */
using UnityEngine;
using System;

public class TurnGesture : MonoBehaviour {
	public float speed = 1f;
	public float turnSpeed = 1f;
	public float distacneMemorySpeed;
	public float speedOfTurningChaseSpeed;
	public float turningTreshold;
	private SlideButtonManager sbm;
	public bool showIt;
	public RoundUpper ru;
	public float turnPower;
	
	public TurnTouch mouseTouch;
	public TurnTouch[] touches;
	public float debugSize;
	public Texture2D debugTex;
	public float turnSensitivity;
	
	public int detectMovementTreshold = 3;
	
	public Vector4[] forbiddenAreas;
	public bool drawForbiddenAreas;

	void Start () {
		sbm = GameObject.Find ("ButtonManager").GetComponent<SlideButtonManager>();
	}
	
	void Update () {
		turnPower = 0f;
		// Touch state is tied to the touch index, and touches beyond touches.Length are ignored.
		if(Input.touchCount > 0) {
			for(int i=0;i<Input.touchCount;i++) {
				if(i < touches.Length) {
					if(sbm.UpdateMainButtonManagerSpecific(Input.touches[i]) == false) {
					
						bool isInForbiddenArea = false;
						// Y is flipped to a top-left origin. forbiddenAreas holds screen
						// fractions: x,y for the near corner and z,w for the far corner.
						// (0,0,0.2,0.1) on a 1000×500 screen covers x 0–200 and y 0–50.
						Vector2 guiPos = new Vector2(Input.touches[i].position.x, Screen.height - Input.touches[i].position.y);
						for(int k=0;k<forbiddenAreas.Length;k++) {
							if  (guiPos.x > forbiddenAreas[k].x*Screen.width && guiPos.y > forbiddenAreas[k].y*Screen.height && guiPos.x < forbiddenAreas[k].z*Screen.width && guiPos.y < forbiddenAreas[k].w*Screen.height) {
								isInForbiddenArea = true; 
								break;
							}
						}
						if(isInForbiddenArea==false) {
							// Passing false makes UpdateTurnTouch flip y itself.
							UpdateTurnTouch(ref touches[i],(Vector3) Input.touches[i].position,false);
						}
					}
				}
			}
		}
		else if(Input.GetMouseButton(0)) {
			UpdateTurnTouch(ref mouseTouch,Input.mousePosition,false);
		}
		
		turnPower = Mathf.Clamp(turnPower,-1f,1f);
		
		ru.rawValue = turnPower;
		ru.Update(Time.deltaTime);
	}
	
	void OnGUI() {
		if (drawForbiddenAreas) {
			for (int i=0;i<forbiddenAreas.Length;i++) {
				GUI.Box (new Rect(forbiddenAreas[i].x * Screen.width,forbiddenAreas[i].y * Screen.height,forbiddenAreas[i].z*Screen.width - forbiddenAreas[i].x*Screen.width ,forbiddenAreas[i].w*Screen.height - forbiddenAreas[i].y*Screen.height),(" "));
			}
		}
		
		if(showIt == true) {
			DrawTouch(mouseTouch);
			for(int i=0;i<Input.touchCount;i++) {
				if(i < touches.Length) {
					DrawTouch(touches[i]);
				}
			}
		}
	}
	
	public void UpdateTurnTouch(ref TurnTouch t, Vector3 currPos,bool inGuiCoordinates) {
			// distanceMemory rises with changes in the lead distance and decays at
			// distacneMemorySpeed per second, kept within 0..1.
			t.distanceMemory += Mathf.Abs((t.distance - t.oldDistance) * Time.deltaTime);
			t.distanceMemory -= Time.deltaTime * distacneMemorySpeed;
			t.distanceMemory = Mathf.Clamp01(t.distanceMemory);
			
			bool firstTouch = false;
			if(t.oldDistance == 0f && t.distance > 0f) {
				firstTouch = true;
			}
			
			// Weight grows with the finger's lead over the lagging point: 15 px or more gives full
			// weight, and 6 px gives 0.4.
			t.power = t.distance/15f;
			t.power = Mathf.Clamp(t.power,0.0f,1f);
			// With no lead, the turn count is cleared and OldAngle synced so a resting finger
			// leaves no stale turn.
			if(t.distance == 0f) {
				t.flips=0f;
				t.OldAngle = t.newAngle360;
			}
			t.pos = currPos;
			if(inGuiCoordinates==false) {
				t.pos = new Vector3(t.pos.x,Screen.height-t.pos.y,t.pos.z);
			}
			// oldPos chases the finger at rate speed, so the lead measures how far the finger
			// outruns it.
			t.oldPos += (t.pos - t.oldPos) * Time.deltaTime * speed;
			
			if(firstTouch==true) {
				t.OldAngle = t.newAngle360;
			}
			
			else
			{
				// OldAngle eases toward newAngle360, and speedOfTurning is this frame's step.
				t.speedOfTurning = (t.newAngle360  - t.OldAngle) * Time.deltaTime * turnSpeed;
				t.OldAngle += t.speedOfTurning;
			}
			
			// Uses the previous frame's difference, since this frame's is computed just below.
			if(t.speedOfTurningChaseDifference > turningTreshold) {
				t.OldAngle = t.newAngle360;
			}
			
			t.speedOfTurningChase += (t.speedOfTurning-t.speedOfTurningChase) * Time.deltaTime * speedOfTurningChaseSpeed;
			t.speedOfTurningChaseDifference = Mathf.Abs(t.speedOfTurning - t.speedOfTurningChase);
			
			t.oldDistance = t.distance;
			t.distance = Distance(t.pos,t.oldPos);
			
			// The direction updates only while the lead grows past detectMovementTreshold. Smaller
			// growth snaps oldPos onto the finger.
			if(t.distance > t.oldDistance) {
				if(t.distance > detectMovementTreshold) {
					t.turn = t.pos - t.oldPos;
					t.turn.Normalize();
				} else {
					t.oldPos = t.pos;
				}
			}
			
			t.newAngle = Vector3.Angle(new Vector3(0f,-1f,0f),t.turn);
			float angleFromUp = Vector3.Angle(new Vector3(0f,1f,0f),t.turn);
			if(t.degreesCorrection == true) {
				// This equals 360 minus newAngle, so 60 becomes 300 when the finger is left of the
				// lagging point.
				t.newAngle360 = t.newAngle + 2f * angleFromUp;
			}
			else {
				t.newAngle360 = t.newAngle;
			}
			
			// Whole turns are added so the angle keeps growing across wraps.
			t.newAngle360 += t.flips*360f;
			
			
			t.oldDegreesCorrection = t.degreesCorrection;
			if					(t.oldPos.x>t.pos.x) {
				t.degreesCorrection = true;
			} else {
				t.degreesCorrection = false;
			}
			
			// A crossing with newAngle at most 90 means the raw angle jumped between about 0 and
			// about 360, so one turn offsets it. Near 180 both formulas agree.
			if(t.degreesCorrection == true && t.oldDegreesCorrection==false) {
				if (t.newAngle>90f) {
				}
				else {
					t.flips-=1f;
				}
			}
			
			if(t.degreesCorrection == false && t.oldDegreesCorrection==true) {
				if (t.newAngle>90f) {
				}
				else {
					t.flips+=1f;
				}
			}
			
			// For example, a 20° gap with sensitivity 0.1 gives 2, clamped to 1, then times power
			// 0.4 adds 0.4.
			t.localTurnPower = (t.newAngle360 - t.OldAngle) * (turnSensitivity);
			t.localTurnPower = Mathf.Clamp (t.localTurnPower,-1f,1f);
			t.localTurnPower *= t.power;
			turnPower += t.localTurnPower;
	}
	
	public void DrawTouch(TurnTouch t) {
		int markerSize = (int)(debugSize * Screen.width);
		Matrix4x4 oldMatrix = GUI.matrix;
		
		GUIUtility.RotateAroundPivot(t.newAngle360,new Vector2(t.pos.x,t.pos.y));
		GUI.DrawTexture(new Rect(t.pos.x-markerSize/2,t.pos.y-markerSize/2,markerSize,markerSize),debugTex);
		
		// The matrix is restored after each rotation so the two markers rotate independently.
		GUI.matrix = oldMatrix;
		
		
		GUIUtility.RotateAroundPivot(t.OldAngle,new Vector2(t.oldPos.x,t.oldPos.y));
		GUI.Box (new Rect(t.oldPos.x-markerSize/2,t.oldPos.y-markerSize/2,markerSize,markerSize),debugTex);
		
		GUI.matrix = oldMatrix;
	}
	
	/// <summary>
	/// Components are truncated before squaring and the result is rounded: (3.9, 4.9) becomes (3,
	/// 4), giving 5.
	/// </summary>
	public int Distance (Vector3 p1, Vector3 p2) {
		int dx = (int)(p1.x - p2.x);
		int dy = (int)(p1.y - p2.y);
		return (int)Mathf.Round(Mathf.Sqrt(dx*dx + dy*dy));
	}
}

[System.Serializable]
public class TurnTouch {
	public float localTurnPower;
	public float power;
	public Vector3 pos;
	
	public Vector3 turn;
	
	public Vector3 oldPos;
	public Vector3 oldTurn;
	
	public float distance;
	public float oldDistance;
		
	public float newAngle;
	public float newAngle360;
	public float OldAngle;
	
	public bool degreesCorrection;
	public bool oldDegreesCorrection;
	public float flips;


	public float distanceMemory;
	
	public float speedOfTurning;
	public float speedOfTurningChase;
	public float speedOfTurningChaseDifference;
}
