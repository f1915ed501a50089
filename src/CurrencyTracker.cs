using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// CurrencyTracker - class that changes and saves money logic 
/// </summary>
public class CurrencyTracker : MonoBehaviour {

    /// <summary>
    /// These statics are reloaded from PlayerPrefs in Update. After an Add or Use call they lag the
    /// stored amount until the next frame, and CheckGold and Purchaser read them.
    /// </summary>
    public static float currentGold = 0;
    public static float currentDiamonds;

    //Texts
    public Text goldText;
    public Text diamondText;
    public Text[] upgradeTexts;
    public Text[] buyTexts;

    private void Update()
    {
        // Reading on every frame shows changes made by the static methods without any explicit
        // refresh.
        currentDiamonds = PlayerPrefsManager.GetCurrencyAmount("diamonds");
        currentGold = PlayerPrefsManager.GetCurrencyAmount("gold");
        UpdateText(goldText, currentGold);
        UpdateText(diamondText, currentDiamonds);

        foreach (var text in upgradeTexts)
        {
            // Translator.Language indexes these text arrays, so it must stay below their length.
            text.text = Translator.upgrade[Translator.Language];
        }

        foreach (var text in buyTexts)
        {
            text.text = Translator.buy[Translator.Language];
        }

    }

    /// <summary> 
    /// Updates current amount of diamonds and gold 
    /// </summary> 
    /// <param name = "text">Gold or Diamond text</param>
    private void UpdateText(Text text, float currency)
    {
        text.text = SIPrefix.GetInfo(currency).AmountWithPrefix;
    }

    /// <summary>
    /// Adds gold to player
    /// </summary> 
    /// <param name = "gold">Gold to add</param>
    public static void AddGold(float gold)
    {
        PlayerPrefsManager.SetCurrencyAmount("gold", PlayerPrefsManager.GetCurrencyAmount("gold") + gold);
    }

    /// <summary>
    /// Adds diamonds to player account
    /// </summary>
    /// <param name="diamonds">Diamonds to add</param>
    public static void AddDiamonds(int diamonds)
    {
        PlayerPrefsManager.SetCurrencyAmount("diamonds", PlayerPrefsManager.GetCurrencyAmount("diamonds") + diamonds);
    }

    /// <summary>
    /// Uses player gold
    /// </summary>
    /// <param name="gold">Gold to use</param>
    public static void UseGold(float gold)
    {
        float newGold = PlayerPrefsManager.GetCurrencyAmount("gold") - gold;
        // Gold never goes negative. Spending 700 with 500 stored leaves 0, not -200.
        PlayerPrefsManager.SetCurrencyAmount("gold", newGold < 0 ? 0 : newGold);
    }

    /// <summary>
    /// Uses player diamonds
    /// </summary>
    /// <param name="diamonds">Diamonds to use</param>
    public static void UseDiamonds(int diamonds)
    {
        // Spending is all or nothing. Asking for more than is stored changes nothing, and the
        // caller gets no signal.
        if (PlayerPrefsManager.GetCurrencyAmount("diamonds") >= diamonds)
        {
            PlayerPrefsManager.SetCurrencyAmount("diamonds", PlayerPrefsManager.GetCurrencyAmount("diamonds") - diamonds);
        }
    }

    /// <summary>
    /// Checks if player has enough gold
    /// </summary>
    /// <param name="price">Object price</param>
    /// <returns>True if player has enough gold or false if player doesn't</returns>
    public static bool CheckGold(float price)
    {
        // Prices under 1000 are compared as raw floats. Larger prices compare both values after
        // conversion through SIPrefix. Both paths use currentGold, not the stored amount.
        if(price < 1000)
        {
            return price <= currentGold;
        }

        return SIPrefix.GetInfo(price).ToFloat() <= SIPrefix.GetInfo(currentGold).ToFloat();
    }
}
