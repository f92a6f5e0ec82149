/*
 * Store buttons hand a non-consumable purchase to Purchaser. When the purchase completes, the
 * matching Complete method sets that product's flag in DataManager.LoadDataOnDLC and unlocks its
 * episode range in DLC1. It then saves the file and shows the success toast. The ranges are: Plan1
 * 1–13, Plan2 14–29, Plan3 30, PackA 1–29, PackB 1–30 and PackC 14–30.
 */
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

	// 購入完了(Purchaser.ProcessPurchaseからのみ)
	internal void CompletePlan1(){
		DataManager.LoadDataOnDLC.Plan1 = true;
		CompleteCharge(1, 13);
	}

	internal void CompletePlan2(){
		DataManager.LoadDataOnDLC.Plan2 = true;
		CompleteCharge(14, 29);
	}

	internal void CompletePlan3(){
		DataManager.LoadDataOnDLC.Plan3 = true;
		CompleteCharge(30, 30);
	}

	internal void CompletePackA(){
		DataManager.LoadDataOnDLC.PackA = true;
		// PackA's range 1–29 is exactly Plan1 plus Plan2.
		CompleteCharge(1, 29);
	}

	internal void CompletePackB(){
		DataManager.LoadDataOnDLC.PackB = true;
		CompleteCharge(1, 30);
	}

	internal void CompletePackC(){
		DataManager.LoadDataOnDLC.PackC = true;
		CompleteCharge(14, 30);
	}

	// 販売したエピソードを解放する(プレイ済みはそのまま)
	private void CompleteCharge(int firstEP, int lastEP){
		// Both bounds are inclusive and must stay below DLC1_SIZE (31), so 30 is the highest valid
		// episode. Only locked entries (0) become 1, so an episode already marked played (2) keeps
		// that state.
		for (int i = firstEP; i <= lastEP; i++){
			if (DataManager.LoadDataOnDLC.DLC1[i] == 0){
				DataManager.LoadDataOnDLC.DLC1[i] = 1;
			}
		}
		// The unlock is written to disk before the toast, so it survives a restart even if the app
		// closes right after.
		DataManager.SaveCurrentData();
		NativeMessenger.ShowToast(ConstUtil.Charge.SuccessCharge);
	}
}
