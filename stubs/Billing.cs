// Stand-in for the GSS in-app purchases plug-in (a billing service, not rebuilt): it answers
// unpaid. Only the tests' own calls may set another answer.
using System;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);
    void PurchaseCanceled(string sku);
    void PurchaseFailed(string sku);
}

public static class GSSInAppPurchases
{
    internal enum Answer { Unpaid, Paid, Canceled }

    // Internal, so the game and the example always get Unpaid; the tests may set it.
    internal static Answer answer = Answer.Unpaid;

    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        Console.WriteLine("[billing] " + sku + ": " + answer);
        if (answer == Answer.Paid)
            listener.PurchaseSuccessful(sku);
        else if (answer == Answer.Canceled)
            listener.PurchaseCanceled(sku);
        else
            listener.PurchaseFailed(sku);
    }
}
