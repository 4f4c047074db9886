/// <summary>
/// Game-wide enums: a language, a game mode and an empty GUI enum.
/// </summary>
public enum Language
{
    CH
}

public enum GameMode
{
    Demo
}

public enum EnumGUI
{
}
