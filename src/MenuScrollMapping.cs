/*
 * Scrolls the renderer's texture horizontally by 5 units per second while holding the vertical
 * offset at -0.1.
 */
using UnityEngine;

public class MenuScrollMapping : MonoBehaviour
{

    private float Offset;
    private float ScrollSpeed = 5;


    // Update is called once per frame
    void Update()
    {

        Offset += (Time.deltaTime * ScrollSpeed);

        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Offset, -0.1f);
    }
}
