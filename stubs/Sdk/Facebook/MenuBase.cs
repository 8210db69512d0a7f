// Stand-in for the Facebook SDK example's MenuBase: nothing is drawn, so no button is ever pressed and results are only logged.
using UnityEngine;

namespace Facebook.Unity.Example
{
    public abstract class MenuBase : MonoBehaviour
    {
        protected abstract void GetGui();

        protected bool Button(string label)
        {
            return false;
        }

        protected void LabelAndTextField(string label, ref string text)
        {
        }

        protected void HandleResult(IResult result)
        {
            if (result == null)
                Debug.Log("Null Response");
            else if (!string.IsNullOrEmpty(result.Error))
                Debug.Log("Error Response:\n" + result.Error);
            else if (result.Cancelled)
                Debug.Log("Cancelled Response:\n" + result.RawResult);
            else
                Debug.Log("Success Response:\n" + result.RawResult);
        }
    }
}
