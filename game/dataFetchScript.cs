/*
 * Finds the DB component under the GameObject named DB and starts a GET whose page name is Account
 * and whose ID query value is gameAbbrev, keeping the returned WWW in results.
 */
using UnityEngine;

class dataFetchScript : MonoBehaviour {

	DB db;
	public WWW results;
	
	public string gameAbbrev=string.Empty;
	public string Account = string.Empty;
	
	void Start () {
		
		db = GameObject.Find("DB").GetComponentInChildren<DB>(); 
		results =  db.GET("http://www.studio.example/gamedata/"+Account+".php?ID="+gameAbbrev);
		
	}
	
}
