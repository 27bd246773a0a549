// Stand-in for the Windows Phone store: every purchase request is answered unpaid; nothing is ever bought.
public class Wp8InAppManager
{
	private static Wp8InAppManager mInstance;

	public static Wp8InAppManager Instance
	{
		get
		{
			if (Wp8InAppManager.mInstance == null)
			{
				Wp8InAppManager.mInstance = new Wp8InAppManager();
			}
			return Wp8InAppManager.mInstance;
		}
	}

	/// <summary>The store's answer to the last request (always InAppNoPayment).</summary>
	public InAppType lastAnswer = InAppType.InAppNoPayment;

	/// <summary>Number of remove-ads purchase requests.</summary>
	public int requestCount;

	public void RequestPurchaseRemoveAds()
	{
		this.requestCount++;
		this.lastAnswer = InAppType.InAppNoPayment;
	}
}
