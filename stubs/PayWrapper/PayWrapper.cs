// Stand-in for the Android pay wrapper that the game reaches through AndroidJavaClass and
// AndroidJavaObject (namespace UnityEngine): Unity_Init starts it, and Unity_Order answers as the
// billing service does, by sending OnBuyFail with the order's pay code. It always answers unpaid;
// only a test's own call (AnswerPaidForTest) switches it to answer OnBuyOk.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		/// <summary>The name of the GameObject that the billing answers are sent to.</summary>
		public static string ReceiverName = "";
		public static bool Started;
		public static readonly List<int> Orders = new List<int>();
		static bool answerPaid;

		public T Call<T>(string method, params object[] args) { Call(method, args); return default(T); }
		public void Call(string method, params object[] args)
		{
			if (method == "Unity_Init") Started = true;
			if (method != "Unity_Order") return;
			int order = (int)args[0];
			Orders.Add(order);
			GameObject receiver = GameObject.Find(ReceiverName);
			if (receiver) receiver.SendMessage(answerPaid ? "OnBuyOk" : "OnBuyFail", PayCode(order));
		}
		/// <summary>Pay code of an order, as the callers pair them.</summary>
		public static string PayCode(int order)
		{
			int code = order <= 6 ? order + 19 : order == 7 ? 26 : order <= 9 ? order + 10 : order <= 24 ? order - 7 : order - 24;
			return "PAYCODE_" + code.ToString("00");
		}
		/// <summary>For a test only: makes the billing service answer orders as paid.</summary>
		public static void AnswerPaidForTest(bool paid) { answerPaid = paid; }
		internal static void Clear() { Started = false; Orders.Clear(); answerPaid = false; }
	}

	/// <summary>Stand-in for the bridge to the Android activity; its only static is the pay wrapper.</summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
		public T GetStatic<T>(string field) where T : AndroidJavaObject, new() { return new T(); }
	}
}
