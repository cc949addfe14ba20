/*
 * Lets the object be turned and raised by dragging, and flown forward while climbing or descending
 * with the arrow keys read through CF2Input each frame.
 */
using UnityEngine;
using ControlFreak2;

public class MoveSpinObject : TNBehaviour
{

    void OnDrag(Vector2 delta)
    {
        Vector3 angle = this.transform.eulerAngles;
        // A drag of 10 units across turns it 5 degrees; 10 units up raises it 0.1.
        angle.y -= delta.x*0.5f;
        this.transform.eulerAngles = angle;
        Vector3 pos = this.transform.position;
        pos.y += delta.y*0.01f;
		this.transform.position = pos;
    }
	
    void Update()
    {
        if (CF2Input.GetKey(KeyCode.UpArrow)) {
			Move();
		}
		else if (CF2Input.GetKey(KeyCode.DownArrow)) {
			Down();
		}
    }
	
	public void Move()
	{
		transform.Translate(Vector3.forward * Time.deltaTime);
		// Forward is local, but the vertical step is in world space.
		transform.Translate(Vector3.up * Time.deltaTime, Space.World);
	}
	
	public void Down()
	{
		transform.Translate(Vector3.forward * Time.deltaTime);
		transform.Translate(Vector3.down * Time.deltaTime, Space.World);
	}
}
