// 场景音量：动物叫声跟随音效开关
public static class SoundManage
{
    /// <summary>
    /// Gives 0.6 when sound effects are on and 0 otherwise.
    /// </summary>
    public static float GetBaseAnimalSoundVolume()
    {
        return GameDataSave.IsSFXOn ? 0.6f : 0f;
    }
}
