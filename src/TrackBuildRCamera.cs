/*
 * In LateUpdate, after the target has moved, places the camera distance behind and height above
 * the target, along its own axes. The camera looks at the target using the target's up, then the
 * modifyAngle offset is applied.
 */
using UnityEngine;

public class TrackBuildRCamera : MonoBehaviour 
{
	[SerializeField]
	private Transform target; 	
	[SerializeField]
	private float distance = 4.5f;
	[SerializeField]
	private float height = 2.0f;     
	[SerializeField]
	private Vector3 modifyAngle = Vector3.zero;
 
	void LateUpdate()
	{
		if (target != null)
		{
			//Posição padrão
			var position = target.position - target.forward * distance + target.up * height;	
			
			var direction = target.position - position;
			var rotation = Quaternion.LookRotation (direction, target.up);
			
			//Ajustes de posição do eixo (geralmente não necessário).
			var adjust = Quaternion.Euler(modifyAngle);
			
			transform.position = position;
			transform.rotation = rotation * adjust;
		}
	}
}
