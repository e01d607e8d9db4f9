/*
 * Scrolls the renderer's texture vertically by 5 units per second, keeping the horizontal offset
 * at 0.01.
 */
using UnityEngine;

public class Scroll_Mapping : MonoBehaviour
{

    private float Offset;
    private float ScrollSpeed = 5;


    // Update is called once per frame
    void Update()
    {

        Offset += (Time.deltaTime * ScrollSpeed);

        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.01f, Offset);
    }
}
