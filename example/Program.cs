// The start: does the host's part of Unity. It builds the start scene's two objects, runs the
// frames for a short while and exits.
using System.Threading;
using UnityEngine;

static class Program
{
    static void Main()
    {
        new GameObject("GameManager");
        new GameObject("Main").AddComponent<global::Main>();
        for (int frame = 0; frame < 30; frame++)
        {
            FrameLoop.Frame();
            Thread.Sleep(1000 / AppConst.GameFrameRate);
        }
    }
}
