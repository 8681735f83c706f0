/*
 * Store button handlers: StoreItem1 to StoreItem4 each log and start a GoogleIAB purchase of
 * GirlGameConfigs.mee.skus entries 0 to 3 in turn.
 */
using UnityEngine;
using Prime31;

public class StoreManager : MonoBehaviour {

	int Temp;

	public void StoreItem1() {
		Debug.Log ("STORE ITEM 1");
		GoogleIAB.purchaseProduct (GirlGameConfigs.mee.skus[0]);
	}

	public void StoreItem2() {
		Debug.Log ("STORE ITEM 2");
		GoogleIAB.purchaseProduct (GirlGameConfigs.mee.skus[1]);
	}

	public void StoreItem3() {
		Debug.Log ("STORE ITEM 3");
		GoogleIAB.purchaseProduct (GirlGameConfigs.mee.skus[2]);
	}

	public void StoreItem4() {
		Debug.Log ("STORE ITEM 4");
		GoogleIAB.purchaseProduct (GirlGameConfigs.mee.skus[3]);
	}

	public void BackBtn() {
	}
}
