/*
 * Places a spawned element and parents it to its pattern. The ReferencePositions component is
 * looked up by tag on first use and cached for all instances.
 */
using UnityEngine;

public class PatternPosition : MonoBehaviour {

	protected static ReferencePositions _reference;
	protected int pos;

	public void SetElement(int position, int alt, GameObject _parent) {
		pos = position;
		if(_reference == null) {
			_reference = GameObject.FindGameObjectWithTag("ReferencePosition").GetComponent<ReferencePositions>();
		}

		Vector3 tmp = transform.position;
		// Objects tagged "Rain" always use lane 0, whatever position they are given.
		if(tag!="Rain") {
			tmp.x += _reference.GetPosition(position).position.x;
		} else {
			tmp.x += _reference.GetPosition(0).position.x;
		}
		
		// Unlike x, which is offset, y is replaced by the reference altitude.
		tmp.y = _reference.GetAlt(alt).position.y;

		transform.position = tmp;
		transform.parent = _parent.transform;
	}
}
