// Stand-in for Unity's AndroidJavaClass and for the Android billing SDK class that ValvirelPurchase
// reaches through it. There is no store here: an order is answered unpaid unless a test sets pays.
// The answers go to the object "ValvirelPurchase" on the next frame, as the Java side's
// UnitySendMessage would send them.
using System;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        /// <summary>Only a test's own call may set it; no start, setting or input does.</summary>
        public static bool pays;

        static readonly string[] products = { "100.diamonds", "210.diamonds", "340.diamonds", "600.diamonds", "950.diamonds", "2000.diamonds", "3500.diamonds", "7500.diamonds" };
        static readonly string[] prices = { "$0.99", "$1.99", "$2.99", "$4.99", "$7.99", "$14.99", "$24.99", "$49.99" };

        public AndroidJavaClass(string className) { }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("Billing: " + methodName + " " + string.Join(" ", args));
            if (methodName == "initSdk")
            {
                Send("OnProductPriceGot", "");
            }
            else if (methodName == "order")
            {
                Send(pays ? "OnPurchaseSuccess" : "OnPurchaseFailed", (string)args[0]);
            }
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            string id = (string)args[0];
            int index = int.TryParse(id, out int number) ? number : Array.IndexOf(products, id);
            bool known = index >= 0 && index < products.Length;
            object answer = methodName == "getProductValue" ? (known ? int.Parse(products[index].Split('.')[0]) : 0) : (known ? prices[index] : "");
            Debug.Log("Billing: " + methodName + " " + id + " -> " + answer);
            return (T)answer;
        }

        static void Send(string method, string value)
        {
            Engine.Later(() => GameObject.Find("ValvirelPurchase")?.SendMessage(method, value));
        }
    }
}
