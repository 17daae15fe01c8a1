/*
 * Declares enumerations for screens, game states, power-ups and rotation styles; the first three
 * end with a None member.
 */
using UnityEngine;

public enum ScreenName
{
    MainMenu,
    GamePlay,
    GmaeOver,
    None
}

public enum GameState
{
    InMenu,
    InTapToPlay,
    InPlay,
    InPause,
    InGameOver,
    InRestart,
    InSetting,
    InShop,
    InInApp,
    None
}

public enum PowerUpName
{
    Speedy,
    SmallPlayer,
    Shield,
    Helmet,
    Jump,
    Diamond,
    None
}

public enum RotationType
{
    PingPong, Break, ChangeDirection, AntiClockwise, SimpleRotation
}
