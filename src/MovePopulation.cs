/*
 * Walks an object back and forth between its start point and destPoint. Each one-way leg is a
 * linear tween of the given duration, and at its end reverseAnim turns the object 180 degrees and
 * starts the return leg.
 */
using UnityEngine;

public class MovePopulation : MonoBehaviour {

    public GameObject destPoint;
    private Vector3 iniPos;
    private float currentAngle;
	
    public float time;

	// Use this for initialization
	void Start () {

        animatePopulation();
        currentAngle = gameObject.transform.eulerAngles.y;
        
	}

    private void animatePopulation()
    {

        iniPos = gameObject.transform.position;
        iTween.MoveTo(gameObject, iTween.Hash("position", destPoint.transform.position, "easeType", iTween.EaseType.linear, "time", time, "oncomplete", "reverseAnim"));

    }

    /// <summary>
    /// The turn also resets x and z rotation to zero. destPoint itself is moved onto the old start,
    /// and iniPos then records the old destination. So with start A and destination B, the legs run
    /// A→B, B→A, A→B and so on.
    /// </summary>
    private void reverseAnim()
    {
        currentAngle = currentAngle + 180f;
        gameObject.transform.rotation = Quaternion.Euler(0, currentAngle, 0);
        destPoint.transform.position = iniPos;
        animatePopulation();
    }

}
