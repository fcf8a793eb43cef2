/*
 * Every loopInterval seconds, gathers the visible players, pet, buffs, flags and chests, and
 * orders them by screen y. Each gets a z value from one DepthData counter, so lower items sit at
 * more negative z.
 */
using System.Collections.Generic;
using UnityEngine;

	public class YPositionSort : MonoBehaviour {
		public DepthData DepthData;
		
		/// <summary>
		/// Read only in Start, so later changes do not alter the repeat rate.
		/// </summary>
		public float loopInterval = 0.5f;

		private List<IMapDepth> SortItems = new List<IMapDepth>();
		private IMapDepth[] PlayerItems;
		private IMapDepth[] BuffItems;
		private IMapDepth[] FlagItems;
		private IMapDepth[] ChestItems;
		// Use this for initialization
		void Start () {
			DepthData = new DepthData ();
			InvokeRepeating ("sortDepth", loopInterval, loopInterval);
		}

		void OnDestroy () {
			CancelInvoke ();
		}
		
		void sortDepth(){

			SortItems.Clear ();

			if (MapSceneManager.IsSceneLoaded) {

				PlayerItems = MapAvatarManager.instance.VisiblePlayerData;

				if(PetManager.instance.petAvatarData != null && PetManager.instance.petAvatarData.AvatarView!=null) {
					this.SortItems.Add(PetManager.instance.petAvatarData.PlayerView);
				}
				
				BuffItems = MapBuffItemManager.instance.VisibleBuffData;
				
				FlagItems = MapFlagManager.instance.VisibleFlagData;
				ChestItems = MapChestManager.instance.VisibleItemList;
				
				SortItems.AddRange (PlayerItems);
				if (BuffItems.Length > 0) {
					SortItems.AddRange (BuffItems);
				}
				if (FlagItems.Length > 0) {
					SortItems.AddRange (FlagItems);
				}
				if (ChestItems.Length > 0) {
					SortItems.AddRange (ChestItems);
				}

				// Walking backwards keeps the remaining indices valid while items are removed.
				for(int i=(SortItems.Count - 1);i>=0;--i){
					if(SortItems[i].getTransform() == null){
						SortItems.Remove(SortItems[i]);
					}
				}

				if (SortItems.Count > 0) {
					// Sorts by descending y, so items higher on the map come first.
					SortItems.Sort(delegate(IMapDepth sp1,IMapDepth sp2){
						if (sp1.getTransform().position.y > sp2.getTransform().position.y) {
							return -1;
						} else if(sp1.getTransform().position.y < sp2.getTransform().position.y) {
							return 1;
						}
						return 0;
					});
					
					// Example: after Reset, three sorted items get z values of -1.000001,
					// -1.000002 and -1.000003, in that order.
					DepthData.Reset ();
					
					foreach(IMapDepth mydata in SortItems)
					{
						DepthData = mydata.setDepth(DepthData);
					}
				}
			}
		}
	}

public class DepthData {
	public int curDepth = 5;
	private float _curPosz = -1f;

	/// <summary>
	/// Each call lowers the stored z by 0.000001 and returns the new value. The first call after
	/// Reset gives -1.000001.
	/// </summary>
	public float AddPosz(){
		_curPosz-= 0.000001f;
		return _curPosz;
	}

	public void Reset(){
		_curPosz = -1f;
	}
}
