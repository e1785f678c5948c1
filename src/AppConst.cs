/*
 * Holds the game's fixed settings as constants and its changeable ones as static fields. Both
 * instance methods read the same five loop fields, so changing any of them changes both results.
 */
using UnityEngine;

/// <summary>
/// The game's settings, read and set from Lua through AppConstWrap.
/// </summary>
public class AppConst
{
    public const bool DebugMode = true;
    public const bool ExampleMode = true;
    public const bool UpdateMode = false;
    public const bool LuaByteMode = false;
    public const bool LuaBundleMode = false;
    public const int TimerInterval = 1;
    /// <summary>
    /// Program sleeps 1000 / GameFrameRate milliseconds between frames, which is 33 at 30 because
    /// of integer division.
    /// </summary>
    public const int GameFrameRate = 30;

    public const string AppName = "Game";
    public const string LuaTempDir = "Lua/";
    public const string AppPrefix = AppName + "_";
    public const string ExtName = ".unity3d";
    public const string AssetDir = "StreamingAssets";
    public const string WebUrl = "http://localhost:6688/";

    public static string UserId = string.Empty;
    public static int SocketPort = 0;
    public static string SocketAddress = string.Empty;

    public static int forLoopNum = 3;
    public static bool canOpenForLoop = true;
    public static bool canOpenWhileLoop = true;
    public static bool canOpenIfElse = true;
    public static int whileLoopNum = 2;

    public static string FrameworkRoot
    {
        get { return Application.dataPath + "/" + AppName; }
    }

    /// <summary>
    /// With the defaults the first loop adds 0+1+2 = 3 and the second adds 2 to reach 5. The branch
    /// turns an odd sum into sum*3+1, here 16, and halves an even one.
    /// </summary>
    public int GBCodeZHHUCLEKBUVGB()
    {
        int sum = 0;
        if (canOpenForLoop)
            for (int i = 0; i < forLoopNum; i++) sum += i;
        if (canOpenWhileLoop)
            for (int n = whileLoopNum; n > 0; n--) sum++;
        if (canOpenIfElse)
            sum = sum % 2 == 0 ? sum / 2 : sum * 3 + 1;
        return sum;
    }

    /// <summary>
    /// With the defaults the product doubles three times to 8. The while loop then adds 1 and 2 to
    /// make 11, and the branch negates it to -11.
    /// </summary>
    public int GBCodeVDEHIHDEFQQAUK()
    {
        int product = 1;
        if (canOpenForLoop)
            for (int i = 0; i < forLoopNum; i++) product *= 2;
        int n = 0;
        while (canOpenWhileLoop && n < whileLoopNum) product += ++n;
        if (canOpenIfElse)
            product = -product;
        return product;
    }
}
