/*
 * Lazily creates one shared NCGPG through Instance(), which calls Init once on first access. The
 * sign-in, leaderboard and achievement methods do nothing here, and IsSignIn always reports false.
 */
using System;

public class NCGPG
{
    public Action<bool> onAuthenticate = (bool success) => { };

    private NCGPG()
    {
    }

    public void Init()
    {
    }

    public void SignIn()
    {
    }

    public bool IsSignIn()
    {
        return false;
    }

    public void SignOut()
    {
    }

    public void ShowAllLB()
    {
    }

    public void ShowAch()
    {
    }

    public static NCGPG Instance()
    {
        if (instance == null)
        {
            instance = new NCGPG();
            instance.Init();
        }
        return instance;
    }

    private static NCGPG instance = null;
}
