/*
 * Draws the mall page tabs. On each page change it rebuilds one background sprite per page, moves
 * the foreground highlight onto the current page's sprite and shifts itself left by ten units per
 * page.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using JsonFx.Json;
using Module.Log;
using NetProtocol;

// 商城分页
public class MallPageNav : PageNav {

	public GameObject foreGround;

	public PoolViewItem backPool;



	protected override void OnPageChangedRender (int currentPage, int minPage, int maxPage)
	{
		backPool.Init ();
		for (int i = minPage; i <= maxPage; i++) {
			var sprite = backPool.Add<UISprite>();
			sprite.gameObject.SetActive (true);
		}
		backPool.Reposition (false);

		GameObject activeObj = null;

		// Pages are 1-based, so page 1 uses the first sprite. The highlight moves only if that
		// sprite exists.
		if (backPool.GetList ().Count > (currentPage - 1)) {
			activeObj = backPool.GetList()[currentPage - 1];
			foreGround.transform.localPosition = activeObj.transform.localPosition;
			foreGround.transform.localScale = activeObj.transform.localScale;
		}

		//平均整个页签
		Vector3 v = transform.localPosition;
		// With 5 pages, x becomes -50.
		transform.localPosition = new Vector3( -PageCount * 10, v.y, v.z);
	}
}
