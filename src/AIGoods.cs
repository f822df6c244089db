/*
 * Copies order, food and port from the sibling goodsControll component one second after Start, and
 * keeps that first port as beginPort.
 */
using UnityEngine;

public class AIGoods : MonoBehaviour {

	public int order;
	public string food;
	public int port;
	public int oldPort;
	public int beginPort;
	public bool notNeed;

	public bool eated;

	public int portGuide;

	private void Start(){

		Invoke ("beginning" , 1);
	
	
	}

	public void beginning(){
		order = GetComponent<goodsControll>().order;
		food = GetComponent<goodsControll>().food;
		port = GetComponent<goodsControll>().port;
		beginPort = port;
	}

}
