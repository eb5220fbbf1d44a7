/*
 * Value type carrying one camera move: start and end positions and look-at points, a time, a
 * rotation speed and a field of view, all set by its constructor.
 */
using UnityEngine;

public struct CameraMoveAction
{
	public Vector3 originPos;
	public Vector3 destPos;
	public Vector3 originLookAtPos;
	public Vector3 destLookAtPos;
	public float time;
	public float rotationSpeed;
    public float fov;

    public CameraMoveAction(Vector3 _originPos,Vector3 _destPos,Vector3 _originLookAtPos,Vector3 _destLookAtPos,float _time,float _rotationSpeed,float _fov)
    {
    	originPos = _originPos;
    	destPos = _destPos;
    	originLookAtPos = _originLookAtPos;
    	destLookAtPos = _destLookAtPos;
    	time = _time;
    	rotationSpeed = _rotationSpeed;
        fov = _fov;
    }

}
