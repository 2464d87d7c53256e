// Stand-in for the platform app store (real-money in-app purchases): it answers unpaid, unless a test's own call to AnswerPaidForTests(true) makes it answer paid.
using System;
using System.Collections.Generic;

public static class AppStore
{
    static bool s_answerPaid;
    static readonly List<string> s_ownedProducts = new List<string>();

    // every product id a purchase was asked for, in order
    public static readonly List<string> Requests = new List<string>();

    // For tests only: nothing in the game, the host or the environment calls this.
    public static void AnswerPaidForTests(bool paid)
    {
        s_answerPaid = paid;
    }

    // Asks the store to sell a product; onComplete gets the product id and whether it was paid for.
    // A paid non-consumable product is owned from then on and comes back from RestorePurchases.
    public static void Purchase(string productId, bool consumable, Action<string, bool> onComplete)
    {
        // onComplete runs before Purchase returns, whereas a real store purchase completes later.
        Requests.Add(productId);
        bool paid = s_answerPaid;
        if (paid && !consumable && !s_ownedProducts.Contains(productId))
        {
            s_ownedProducts.Add(productId);
        }
        if (onComplete != null)
        {
            onComplete(productId, paid);
        }
    }

    // Hands each owned non-consumable product back to onRestored.
    public static void RestorePurchases(Action<string> onRestored)
    {
        foreach (string productId in new List<string>(s_ownedProducts))
        {
            if (onRestored != null)
            {
                onRestored(productId);
            }
        }
    }
}
