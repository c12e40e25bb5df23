/*
 * Keeps coins in PlayerPrefs. A debit is a negative credit with no check, so callers must test the
 * balance first.
 */
using UnityEngine;

public static class CurrencyController
{
    public static int GetBalance()
    {
        return PlayerPrefs.GetInt("coins");
    }

    public static void CreditBalance(int amount)
    {
        PlayerPrefs.SetInt("coins", GetBalance() + amount);
    }

    public static void DebitBalance(int amount)
    {
        CreditBalance(-amount);
    }
}
