/// <summary>
/// The game's sound switches: nSound is the master switch and nSoundCar the car's own sounds.
/// </summary>
public class GameSound
{
    public static bool nSound = true; //总音效开关
    public static bool nSoundCar = true; //车辆音效开关
}
