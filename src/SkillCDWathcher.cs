/*
 * Polls the cooldown of the skill set in slot Index every 0.1 seconds and draws it as the sprite's
 * fill amount. When a cooldown ends it plays a one-shot splash animation, whose finish callback
 * resets and hides it again.
 */
using UnityEngine;

public class SkillCDWathcher : MonoBehaviour {

	public int Index;
	public UISpriteAnimation SpAni;
	private long SkillID;
	private UISprite SkillSP;
	private bool LastCDState = false;
	// Use this for initialization
	void Start () {
		SkillSP = GetComponent<UISprite>();
		SkillSP.enabled = false;
		SpAni.gameObject.SetActive(false);
		SpAni.OnAniFinished = OnCDSplashAniFinished;
		InvokeRepeating("UpdateCD",0.1f,0.1f);
	}

	private void OnCDSplashAniFinished(){
		SpAni.Reset();
		SpAni.gameObject.SetActive(false);
	}

	void UpdateCD () {
		if(ManagerTemplate<SkillManager>.instance.SetSkills.ContainsKey(Index)){
			SkillID = ManagerTemplate<SkillManager>.instance.SetSkills[Index].mskillinfo.skill_id;
			bool curState = false;
			float cdPcnt = ManagerTemplate<FightManager>.instance.GetSkillCDRunning(ManagerTemplate<SkillManager>.instance.SetSkills[Index].baseskillcfg, out curState);
			if (cdPcnt > 0)
			{
				SkillSP.fillAmount = cdPcnt;
			}
			// The splash plays only on the change from cooling down to ready, because the sprite
			// stays visible only while a cooldown is running.
			if(cdPcnt <= 0){
				if(SkillSP.enabled){//put an effect
					SkillSP.enabled = false;
					SpAni.gameObject.SetActive(true);
				}
			}
			else{
				if(!SkillSP.enabled){
					SkillSP.enabled = true;
					string resName = ManagerTemplate<SkillManager>.instance.SetSkills[Index].baseskillcfg.icon.ToString();
					if (resName != SkillSP.spriteName)
						SkillSP.spriteName = resName;
				}
			}
			
			LastCDState = curState;
		}
	}
}
