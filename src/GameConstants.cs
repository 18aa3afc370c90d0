public class GameConstants
{
    // The player's truck speed, written by PlayerCar_Script.Update each frame.
    public static float PlayerCarSpeed;
}
