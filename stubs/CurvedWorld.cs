// Stand-in for the controller of the curved-world shader asset (a renderer): it only holds the
// bend values that the game's Curve_Manager drives.
using UnityEngine;

namespace VacuumShaders.CurvedWorld
{
    public class CurvedWorld_Controller : MonoBehaviour
    {
        public float _V_CW_Bend_X;
        public float _V_CW_Bend_Y;
    }
}
