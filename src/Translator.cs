/*
 * Holds the game's UI strings as two-entry arrays, English at index 0 and Russian at index 1,
 * chosen by Language. Language is read lazily through PlayerPrefsManager and cached in a static
 * field. Callers index the public arrays directly; the private tables are reached through
 * TimeUnlock and CurrentLevel.
 */
using UnityEngine;
public class Translator : MonoBehaviour {

    /// <summary>
    /// -1 means not yet loaded: the getter reads the saved language only while this is negative.
    /// </summary>
    static int language = -1;

    internal static int Language
    {
        get
        {
            if(language < 0)
            {
                language = PlayerPrefsManager.GetLanguage();
            }
            return language;
        }
        // The setter changes only the cached value; nothing here writes it back to PlayerPrefs.
        set
        {
            language = value;
        }
    }
    //DailyBonus
    public static string[] daily =
      {
        "Daily bonus",
        "Ежедневный бонус"
    };

    /// <summary>
    /// Every table has exactly two entries, so any index passed in, here or through Language, must
    /// be 0 or 1.
    /// </summary>
    static string[] timeUnlock =
    {
        "Will respawn after ",
        "Возродится через "
    };

    /// <summary>
    /// {0} is a string.Format placeholder that the caller fills with the level number.
    /// </summary>
    static string[] currentLevel =
    {
        "Level {0}",
        "Уровень {0}"
    };

    //Game

    public static string TimeUnlock(int i)
    {
        return timeUnlock[i];
    }

    //Panels
    public static string[] levels =
{
        "Levels",
        "Уровни"
    };

    /// <summary>
    /// {0} takes the level after which the item becomes available.
    /// </summary>
    public static string[] levelUnlock =
        {
        "Available after {0} level",
        "Доступен после {0} уровня"
    };

    public static string CurrentLevel(int i)
    {
        return currentLevel[i];
    }


    public static string[] salvoFire =
    {
        "Salvo Fire",
        "Залп"
    };

    public static string[] tripleSalvo = {
        "Triple Salvo",
        "Тройной Залп"
    };

    public static string[] doubleIncome =
    {
        "Double Income",
        "Двойной Доход"
    };

    public static string[] navalRam =
    {
        "Naval Ram",
        "Таран"
    };

    //Weaponry
    public static string[] weaponary =
{
        "Weaponry",
        "Оружие"
    };

    public static string[] cannons =
    {
        "Cannons",
        "Пушки"
    };

    /// <summary>
    /// {0} takes the weapon's number, as in the mortair entries below.
    /// </summary>
    public static string[] minigun =
    {
        "Minigun #{0}",
        "Минипушка #{0}"
    };

    public static string[] mortair =
    {
        "Mortair #{0}",
        "Мортира #{0}"
    };

    //Helpers
    public static string[] helpers =
        {
        "Helpers",
        "Помощники"
        };

    //Skils
    public static string[] skills =
    {
        "Skills",
        "Навыки"
    };

    //Misscelannence
    public static string[] reload =
        {
            "Reload Skills",
            "Сбросить умения"
        };

    public static string[] respawn =
        {
            "Respawn Helpers",
            "Возродить помощников"
        };

    public static string[] sound =
        {
            "Sound",
            "Звук"
        };

    public static string[] music =
    {
        "Music",
        "Музыка"
    };

    public static string[] power =
        {
            "Power",
            "Мощность"
        };
    public static string[] magicLevel =
        {
            "Magic",
            "Магия"
        };

    //Shop buttons

    public static string[] upgrade =
        {
            "UPGRADE",
            "Улучшить"
        };

    public static string[] buy =
        {
            "BUY",
            "Купить"
        };

    public static string[] menu =
    {
        "Menu",
        "Меню"
    };

    public static string[] ship =
{
        "Your ship",
        "Ваш корабль"
    };

    public static string[] enemy =
{
        "Enemies",
        "Враги"
    };

    public static string[] enemyLives =
{
        "Enemy life",
        "Жизни врага"
    };



    //Get a gift for viewing ads
    public static string[] freePriz =
    {
        "Get a gift for viewing ads",
        "Получите подарок за просмотр рекламы"
    };

}
