using UnityEngine;

/// <summary>
/// A behaviour with its own loop settings, reached from Lua through BaseWrap.
/// </summary>
public class Base : MonoBehaviour
{
    public static int forLoopNum = 3;
    public static bool canOpenForLoop = true;
    public static bool canOpenWhileLoop = true;
    public static bool canOpenIfElse = true;
    public static int whileLoopNum = 2;

    /// <summary>The sum of the loops; with the branch open, whether that sum is even.</summary>
    public object GBCodeRWTJCP()
    {
        int sum = 0;
        if (canOpenForLoop)
            for (int i = 1; i <= forLoopNum; i++) sum += i;
        int n = whileLoopNum;
        while (canOpenWhileLoop && n-- > 0) sum += 10;
        if (canOpenIfElse)
            return sum % 2 == 0;
        return sum;
    }
}
