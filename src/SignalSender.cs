using UnityEngine;

/// <summary>
/// One receiver of a signal: the object and the message sent to it.
/// </summary>
[System.Serializable]
public class ReceiverItem
{
	public GameObject receiver;
	public string action = "OnSignal";
}

/// <summary>
/// Sends each receiver its action when SendSignals is called.
/// </summary>
[System.Serializable]
public class SignalSender
{
	public ReceiverItem[] receivers = new ReceiverItem[0];

	public void SendSignals(MonoBehaviour sender)
	{
		foreach (ReceiverItem item in receivers)
		{
			if (item.receiver)
				item.receiver.SendMessage(item.action);
		}
	}
}
