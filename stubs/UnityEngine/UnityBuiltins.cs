// A plain stand-in for UnityScript's builtins, not the engine: only parseInt(float).
namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        // The whole part of the value.
        public static int parseInt(float value)
        {
            return (int)value;
        }
    }
}
