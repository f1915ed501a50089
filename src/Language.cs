/// <summary>
/// Language - the values index Translator's texts and Settings' sprites: 0 English, 1 Russian
/// </summary>
public enum Language
{
    UA = 0,
    RU = 1
}
