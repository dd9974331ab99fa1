/*
 * Turns its object to face a camera and spins it. Start uses the assigned camera, or else the last
 * camera found that is named MainCamera. Update then aims at that camera each frame and rolls the
 * object by an angle that keeps growing.
 */
using UnityEngine;

public class BBFull : MonoBehaviour {
	
	public Camera _Camera;
	public float _Rot; // 当前旋转角度
	public float _RotSpeed; // 旋转速度，角度/秒
	bool animPlayed=false;
	// Use this for initialization
	void Start () {
	
		if( null == _Camera )
		{ //使用对象名字查找摄像机
			Camera[] cameras = GameObject.FindObjectsOfType(typeof(Camera) ) as Camera[];
			for( int nIdx = 0; nIdx < cameras.Length; ++nIdx )
			{
				if (cameras[nIdx].name.Equals ("MainCamera")) {
					_Camera=cameras[nIdx];
				}

			}
		}
		
		if( _Camera != null )
		{ //计算旋转四元数
			Quaternion q = Quaternion.Euler( 0, _Rot, 0 );
			transform.LookAt( _Camera.transform.position );
			transform.rotation = transform.rotation * q;
			
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if( null != _Camera )
		{ // 计算这一帧旋转角度
			// The angle is never wrapped, so at 90 degrees per second it reaches 45 after half a
			// second.
			_Rot += Time.deltaTime * _RotSpeed;
			// 计算旋转四元数
			Quaternion q = Quaternion.Euler( 0, 0, _Rot );
			transform.LookAt( _Camera.transform.position);
			transform.rotation = transform.rotation * q;
		
		}
		
	}
}
