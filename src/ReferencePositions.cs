using UnityEngine;

/// <summary>
/// The horizontal positions and altitudes that pattern elements are placed at.
/// </summary>
public class ReferencePositions : MonoBehaviour {

	public Transform[] positions;
	public Transform[] alts;

	public Transform GetPosition(int i) {
		return positions[i];
	}

	public Transform GetAlt(int i) {
		return alts[i];
	}
}
