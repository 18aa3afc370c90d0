using UnityEngine;

// Touch steering on the truck: a finger on the left half of the screen sets PlayerCar_Script.xAxis,
// -1 at the left edge, 0 at a quarter of the width and 1 at the middle. No finger there sets 0.
public class tuchsteering : MonoBehaviour
{
    public virtual void Update()
    {
        PlayerCar_Script.xAxis = 0;
        foreach (Touch touch in Input.touches)
        {
            if (touch.position.x < Screen.width / 2f)
                PlayerCar_Script.xAxis = Mathf.Clamp(touch.position.x * 4 / Screen.width - 1, -1, 1);
        }
    }
}
