using UnityEngine;

// The script on the trailer object "sattelzugauflieger_tieflader", which PlayerCar_Script finds.
public class trialerscript : MonoBehaviour
{
}
