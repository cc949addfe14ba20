/*
 * Scrolls the main texture of this renderer's material while an object named MainBody is inside
 * the trigger, along x or y, re-picking the axis at random every 5 seconds of movement.
 */
using UnityEngine;

public class WaterMove : MonoBehaviour
{

    float offset, timer, waterSpeed ;
    float offsetX, offsetY;
    int val ,offsetInt;
    Renderer water;
    bool moveWater;
    
    void Start()
    {

        water = gameObject.GetComponent<Renderer>();
        // The int overload excludes the maximum, so val is 0 or 1.
        val = Random.Range(0 , 2);
        waterSpeed = 0.09f;
        

    }

    void Update()
    {

        if (moveWater)
        {

            // The offset comes from absolute time, so after a pause the texture jumps ahead
            // instead of resuming; at 20 seconds it is 1.8.
            offset = Time.time * waterSpeed;
            timer += Time.deltaTime;

            if (timer >= 5)
            {

                val = Random.Range(0, 2);
                offset = Time.time * waterSpeed;
                timer = 0;
            }

            if (val == 1)
            {
                water.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else
            {

                water.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
            }
        }

    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.name == "MainBody")
        {

            moveWater = true;
        }
    }

    void OnTriggerExit(Collider other)
    {

        if (other.gameObject.name == "MainBody")
        {

            moveWater = false;
        }
    }
}
