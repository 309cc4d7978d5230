/*
 * Shared gas tank: a coroutine subtracts gasConsumption every consumptionRate seconds, and Refill
 * adds amounts clamped to the tank. Each frame the bar is recolored and resized; at zero or below
 * it tells the Player it is out of gas and disables itself.
 */
using UnityEngine;
using System.Collections;

public class GasMeter : MonoBehaviour {

	public static GasMeter current; // A static refrence to this instance
	public float gas = 100f;
	public float maxGas = 100f;
	public float gasConsumption = 0.8f;
	public float consumptionRate = 0.8f;
	private SpriteRenderer gasBar;
	private Vector3 gasScale;
	public Color fullTank = Color.green;
	public Color emptyTank = Color.red;

	void Awake () {
		current = this;
		gasBar = transform.Find("GasBar").GetComponent<SpriteRenderer>();
		gasScale = gasBar.transform.localScale;
	}

	void Start () {
		StartCoroutine(ConsumeGas());
	}

	void Update () {
		if ( gas > 0 ){
			UpdateGasBar();
		} else {
			GameObject.FindWithTag("Player").GetComponent<PlayerController>().OutOfGas();
			enabled = false;
		}

	}

	IEnumerator ConsumeGas(){
		while (true) {
			gas -= gasConsumption;			
			yield return new WaitForSeconds (consumptionRate);
		}
	}

	public void Refill(float gas){
		// Negative amounts drain: with gas at 10, Refill(-15) gives 0 and Refill(200) gives
		// maxGas.
		this.gas = Mathf.Clamp(this.gas + gas, 0, maxGas);
	}

	protected void UpdateGasBar(){
		// With gas at 40 the color is 60% of the way to emptyTank and the width is 40% of the
		// original.
		gasBar.material.color = Color.Lerp(fullTank,emptyTank,1-Mathf.Abs(gas)*.01f);
		gasBar.transform.localScale = new Vector3(gasScale.x * gas * .01f,0.2f, 1);
	}
}
