/*
 * Fills the attached label with player stats each time the object is enabled: level, health,
 * speed, experience, money, number of owned guns and three item counts, one per line in that
 * order.
 */
using UnityEngine; 
[System.Serializable]
public class RoleInfoDetail : MonoBehaviour {
	GameObject player;
	string text;
	public void OnEnable () {
		//get all call components and display it on text sprite
		player=GameCtrl.Player;
		MainExp Mle=player.GetComponent<MainExp>();
		int level=0;
		
		//level get
		level=Mle.level+1;
		// The stored level is 0-based, so a stored 0 is shown as 1.
		string levels=level.ToString()+"\n";
		
		//health get
		Health mh=player.GetComponent<Health>();
		int health=(int)mh.health;
		string healths=health.ToString()+"/"+mh.maxHealth.ToString()+"\n";
		
		//speed
		int speed=6;
		string speeds=speed.ToString()+" m/s \n";
		
		//exp
		string exp=Mle.ExpNow.ToString()+"/"+Mle.ExpForMain[Mle.level].ToString()+"\n";
		
		//money info
		MainItem Mit=player.GetComponent<MainItem>();
		string Mitem=Mit.Money.ToString()+"\n";
		
		//guns info
		MainGuns Mguns=player.GetComponent<MainGuns>();
		int count=0;
		// Counts the true entries of HaveGuns; when none are owned the line shows 0.
		for(int i=0;i!=Mguns.HaveGuns.Length;i++)
			if(Mguns.HaveGuns[i])
				count=count+1;
		
			string Total=count.ToString()+"\n";
		
		//items info
		string T20hp=Mit.TwentyPerHp.ToString()+"\n";
		string T20speed=Mit.TwentyPerSpeed.ToString()+"\n";
		string T20=Mit.AutoReLive.ToString()+"\n";
		text=levels+healths+speeds+exp+Mitem+Total+T20hp+T20speed+T20;
		UILabel label=gameObject.GetComponent<UILabel>();
		label.text=text;	
	}
}
