/*
 * Builds the meditation list for the requested open type, sorts it, and shows it five entries per
 * page. DoOpen picks the source list and sort rule from the "openType" option. It then sets the
 * page range and calls FreshPage, which the arrow buttons call again after moving the page index.
 * The list of meditations already done is read live from the player on every sort and every
 * refresh, so entries reflect current progress. Clicking an entry starts a meditation, first
 * ending and replacing any meditation already running once the player confirms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MILAREL.UI;
using UnityEngine.UI;

public class DongFuCanWuPage : UIPage
{
	public  GameObject btnClose;
	public  DongFuCanWuItem copyItem;
	public GridLayoutGroup grid;

	public GameObject leftBtn;
	public GameObject rightBtn;
	public Text currentPageIndexText;

	private int currentPageIndex;
	private int maxPageIndex;


	private List<DictPlayerDongfuCanwu.Model> models;

	/// <summary>
	/// Rows are reused through the pool: FreshPage hides all of them before fetching the ones it
	/// needs, so it never stacks duplicates.
	/// </summary>
	private UIItemPoolCtrl<DongFuCanWuItem> pool=new UIItemPoolCtrl<DongFuCanWuItem>();

	private string openType="canwu";

	/// <summary>
	/// Page size; both the page count and each page's start index derive from it.
	/// </summary>
	private int everyCountByPage=5;

	public override void DoLoad()
	{
		copyItem.gameObject.SetActive(false);
		UGUIEventListener.Get(btnClose).onClick=delegate(GameObject go) {
			Close();
		};

		// The arrows clamp to 0..maxPageIndex, so FreshPage never receives an out-of-range page.
		UGUIEventListener.Get(leftBtn).onClick=delegate(GameObject go) {
			if(currentPageIndex>0)
			{
				currentPageIndex--;
				FreshPage();
			}
		};
		UGUIEventListener.Get(rightBtn).onClick=delegate(GameObject go) {
			if(currentPageIndex<maxPageIndex)
			{
				currentPageIndex++;
				FreshPage();
			}
		};
	}

	protected override void DoOpen()
	{
		openType=GetOptionValue("openType");

		if(openType.Equals("canwu"))
		{
			List<string> hadCanwuIdList=Grow.GrowFun.Ins.growFullPlayer.canwuIds;
			List<DictPlayerDongfuCanwu.Model> canwuList=DictDataManager.Instance.dictPlayerDongfuCanwu.getList();
			models= new List<DictPlayerDongfuCanwu.Model>();
			models.AddRange(canwuList);

			// For "canwu", meditations not yet done come before done ones. Among those not done,
			// entries whose required item the player owns come first, then ascending order. Done
			// entries are sorted by descending order.
			models.Sort(delegate(DictPlayerDongfuCanwu.Model x, DictPlayerDongfuCanwu.Model y) {

				bool xhad=hadCanwuIdList.Contains(x.id);
				bool yhad=hadCanwuIdList.Contains(y.id);
				bool xcomply= Grow.GrowFun.Ins.growFullPlayer.GetGrowNum("good",string.Empty,x.canwu_need_goodId)>0;
				bool ycomply= Grow.GrowFun.Ins.growFullPlayer.GetGrowNum("good",string.Empty,y.canwu_need_goodId)>0;
				if (xhad!=yhad) {
					return xhad.CompareTo(yhad);
				}else{
					if(!xhad&&!yhad)
					{
						if(xcomply!=ycomply)
						{
							return -xcomply.CompareTo(ycomply);
						}
						return x.order.CompareTo(y.order);//没领取的排前面，按order排序，小的排前面
					}else{
						return -x.order.CompareTo(y.order);//按order排序，小的排后面
					}
				}
			});
		}else
		{
			//外出，云游
			List<string> hadCanwuIdList=Grow.GrowFun.Ins.growFullPlayer.canwuIds;
			List<DictPlayerDongfuCanwu.Model> canwuList=DictDataManager.Instance.dictPlayerDongfuCanwu.getListByCanwuType(openType);
			models= new List<DictPlayerDongfuCanwu.Model>();
			models.AddRange(canwuList);
			
			// Same shape as the canwu sort, but done entries come first, and the tie-breaks use id
			// instead of order.
			models.Sort(delegate(DictPlayerDongfuCanwu.Model x, DictPlayerDongfuCanwu.Model y) {
				
				bool xhad=hadCanwuIdList.Contains(x.id);
				bool yhad=hadCanwuIdList.Contains(y.id);
				bool xcomply= Grow.GrowFun.Ins.growFullPlayer.GetGrowNum("good",string.Empty,x.canwu_need_goodId)>0;
				bool ycomply= Grow.GrowFun.Ins.growFullPlayer.GetGrowNum("good",string.Empty,y.canwu_need_goodId)>0;
				if (xhad!=yhad) {
					return -xhad.CompareTo(yhad);
				}else{
					if(!xhad&&!yhad)
					{
						if(xcomply!=ycomply)
						{
							return -xcomply.CompareTo(ycomply);
						}
						return x.id.CompareTo(y.id);//按id排序，小的排前面
					}else{
						return -x.id.CompareTo(y.id);//按id排序，小的排后面
					}
				}
			});
		}

		// Integer division gives the last page index: 12 entries give (12-1)/5 = 2, so pages 0 to
		// 2. An empty list gives (0-1)/5 = 0 because C# truncates toward zero, so one empty page
		// is shown.
		maxPageIndex=(models.Count- 1)/everyCountByPage;
		currentPageIndex=0;
		FreshPage();
	}

	private void ClearItems()
	{
		pool.Hide();
	}

	private void FreshPage()
	{
		ClearItems();

		List<string> hadIds=Grow.GrowFun.Ins.growFullPlayer.canwuIds;
	
		// On page 2 the loop covers indices 10 to 14 and stops at models.Count, so a 12-entry list
		// shows 2 rows.
		int start=currentPageIndex*everyCountByPage;
		int itemNum=0;
		for (int i=start; i<start+everyCountByPage; i++) {
			if(i>=models.Count) break;

			DongFuCanWuItem item=pool.GetTaskItem(grid,copyItem);
			item.Init(models[i],openType,hadIds.Contains(models[i].id),OnClickItem);
			itemNum++;
		}


		RectTransform rt=grid.GetComponent<RectTransform>();
		// The grid is resized to the rows actually shown, so a short last page does not leave
		// empty space.
		rt.sizeDelta=new Vector2(0,itemNum*(grid.cellSize.y+grid.spacing.y));



		currentPageIndexText.text=string.Format("第{0}页",currentPageIndex+1);


	}

	private void OnClickItem(string id)
	{
		// A non-empty propVal means a meditation is in progress. It is stored '#'-separated as id,
		// end time and open type.
		Grow.GrowPlayerProp gpp=Grow.GrowFun.Ins.growFullPlayer.instPlayerProps[GoodType.dongfu_canwu_info.ToString()];
		if(!string.IsNullOrEmpty(gpp.instPlayerProp.propVal))
		{
			string[] res=CommonUtil.GetSplitString(gpp.instPlayerProp.propVal,'#',StringSplitOptions.RemoveEmptyEntries);
			string haveId=res[0];
			DictPlayerDongfuCanwu.Model haveModel=DictDataManager.Instance.dictPlayerDongfuCanwu.GetModel(haveId);
			string haveEndTime=res[1];
			string haveOpenType=res[2];
			//有正在执行的任务，询问是否替换
			string desc=string.Format("当前正在闭关{1}《{0}》,是否中断?",haveModel.name,LanguageUtil.Get(haveOpenType));

			UIBoxManager.Instance.CreatYesAndNoBox(desc,delegate(bool bo) {
				if(bo)
				{
					//开始新的
					Grow.GrowFun.Ins.dongfuTip.EndBiguanOld(()=>{
						Grow.GrowFun.Ins.dongfuTip.StartBiguanNew(openType,id,()=>{
							Close();
						});
					});	
				}
				
			});
		}else{
			Grow.GrowFun.Ins.dongfuTip.StartBiguanNew(openType,id,()=>{
				Close();
			});
		}
	}
}
