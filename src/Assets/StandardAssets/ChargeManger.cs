using UnityEngine;
using Soltenix.Utils;

/// <summary>
/// 課金の窓口。購入はPurchaserへ渡し、完了(Purchaser.ProcessPurchase)で解放状況を保存する。
/// </summary>
public class ChargeManger : SingletonMonoBehaviour<ChargeManger>
{
	// このビルドで課金アイテムを販売するか
	public bool hasCharge = false;

	// 購入ボタン
	public void PushChargePlan1(){
		Purchaser.Instance.BuyNonConsumable(Purchaser.ePurchaserStatus.Plan1);
	}

	public void PushChargePlan2(){
		Purchaser.Instance.BuyNonConsumable(Purchaser.ePurchaserStatus.Plan2);
	}

	public void PushChargePlan3(){
		Purchaser.Instance.BuyNonConsumable(Purchaser.ePurchaserStatus.Plan3);
	}

	public void PushChargePackA(){
		Purchaser.Instance.BuyNonConsumable(Purchaser.ePurchaserStatus.PackA);
	}

	public void PushChargePackB(){
		Purchaser.Instance.BuyNonConsumable(Purchaser.ePurchaserStatus.PackB);
	}

	public void PushChargePackC(){
		Purchaser.Instance.BuyNonConsumable(Purchaser.ePurchaserStatus.PackC);
	}

	// 購入完了
	public void CompletePlan1(){
		DataManager.LoadDataOnDLC.Plan1 = true;
		CompleteCharge();
	}

	public void CompletePlan2(){
		DataManager.LoadDataOnDLC.Plan2 = true;
		CompleteCharge();
	}

	public void CompletePlan3(){
		DataManager.LoadDataOnDLC.Plan3 = true;
		CompleteCharge();
	}

	public void CompletePackA(){
		DataManager.LoadDataOnDLC.PackA = true;
		CompleteCharge();
	}

	public void CompletePackB(){
		DataManager.LoadDataOnDLC.PackB = true;
		CompleteCharge();
	}

	public void CompletePackC(){
		DataManager.LoadDataOnDLC.PackC = true;
		CompleteCharge();
	}

	private void CompleteCharge(){
		DataManager.SaveCurrentData();
		NativeMessenger.ShowToast(ConstUtil.Charge.SuccessCharge);
	}
}
