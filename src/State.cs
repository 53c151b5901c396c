/// <summary>
/// Each state is a distinct bit, so several can combine with bitwise OR.
/// </summary>
[System.Flags]
public enum State
{
    SplashScreen = 1,
    Menu = 2,
    Game = 4,
    Win = 8,
    Lose = 16,
    EndScreen = 32,
    Loading = 64,
    Credits = 128,
    Pause = 256

}
