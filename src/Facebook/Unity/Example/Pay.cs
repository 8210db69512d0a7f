/*
 * Draws a demo menu with a product text field and a button that starts a Facebook Canvas payment
 * for that product, routing the outcome to HandleResult.
 */
using Facebook.Unity;
using UnityEngine;

namespace Facebook.Unity.Example
{
    class Pay : MenuBase
    {
        private string payProduct = string.Empty;

        protected override void GetGui()
        {
            this.LabelAndTextField("Product: ", ref payProduct);
            if (Button("Call Pay"))
            {
                this.CallFBPay();
            }
            GUILayout.Space(10);
        }

        private void CallFBPay()
        {
            // The payment asks for quantity 1 of the "purchaseitem" action and leaves the
            // remaining arguments null.
            FacebookDelegate<IPayResult> callback = this.HandleResult;
            // Call FB.Canvas.Pay
            FB.Canvas.Pay(
                this.payProduct, 
                "purchaseitem", 
                1,
                null,
                null,
                null,
                null,
                null,
                callback);
        }

    }
}
