/*
 * A diamond that flies toward (2.1, 6) and, on reaching y = 6, adds diamonds and destroys itself.
 * It adds the prize amount if FromPrize was called, otherwise the chest amount if FromChest was
 * called, otherwise 1. A prize takes precedence over a chest.
 */
using UnityEngine;

public class Diamond : MonoBehaviour {

	private int amount;
	private bool fromPrize;
	private bool isFromChest;
	private int chestAmount;

	void Start () {
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (2.1f, 6f) - new Vector2(transform.position.x, transform.position.y);
	}

	void Update () {
		if (transform.position.y >= 6) {
			if(fromPrize) {
				CurrencyTracker.AddDiamonds(amount);
			} else if (isFromChest) {
				CurrencyTracker.AddDiamonds(chestAmount);
			} else {
				CurrencyTracker.AddDiamonds(1);
			}
			DestroyObject (gameObject);
		}
	}

	public void FromPrize(int amount){
		fromPrize = true;
		this.amount = amount;
	}

	public void FromChest(int chestAmount){
		isFromChest = true;
		this.chestAmount = chestAmount;
	}
}
