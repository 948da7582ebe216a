/*
 * Plays one battle skill as a timed sequence of moves, animations and hits on the view's heroes,
 * scheduled through the view manager's time event manager. Init must supply the ViewManager before
 * StartSkill is called. Every scheduled event handler is kept so that EndBattleCopy can delete the
 * pending ones and empty the list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using View;

public class MainBattleSkillAnimCtrl : MonoBehaviour
{
	//两个角色
	public RawImage leftHead;
	public RawImage rightHead;

	//两个文字
	public RawImage leftAttackText;
	public RawImage rightAttackText;

	//两个战斗范围块
	public Transform left;
	public Transform right;

	public bool InScreen;

	//投射物飞行时间
	public const float projectFlyDuration = 0.2f;
	public const float moveAttackDuration = 0.2f;
	
	private View.ViewManager viewManager;
	private List<TimeEventHandler> timeHandlers = new List<TimeEventHandler>();

	void Awake()
	{
		this.HideAll();
	}

	public void HideAll()
	{
		this.leftHead.gameObject.SetActive(false);
		this.rightHead.gameObject.SetActive(false);
		this.leftAttackText.gameObject.SetActive(false);
		this.rightAttackText.gameObject.SetActive(false);
		// The heads are also moved back to the origin, undoing any earlier offset.
		this.leftHead.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		this.rightHead.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
	}

	public void Init(View.ViewManager viewManager)
	{
		this.viewManager = viewManager;
	}
	
	public void StartSkill(ViewOneSkill skill)
	{
		// Melee skills move the caster to the first hit target only: with before_time 0.5, the
		// attack and the hit fire at 0.5, the return starts at 0.7 and idle follows at 1.2.
		if (skill.modelData.skill_type == "move")
		{
			var guid = skill.skillExport.skillHitTargets[0];
			var target = skill.viewOne.viewHeros[guid];

			double delayTime = 0;

			skill.source.MoveTo(target, (float)skill.modelData.before_time);
			delayTime += skill.modelData.before_time;

			timeHandlers.Add(this.viewManager.timeEventManager.CreateEvent(
										() =>
										{
											skill.source.PlayAnim("attack");
											skill.source.Release(skill.modelData.release_effect);
										},delayTime));

			timeHandlers.Add(this.viewManager.timeEventManager.CreateEvent(
										() =>
										{target.Behit(skill, (float)skill.modelData.skill_time);
										}, delayTime));

			delayTime += moveAttackDuration;

			timeHandlers.Add(this.viewManager.timeEventManager.CreateEvent(
										() =>
										{skill.source.Return((float)skill.modelData.before_time);
										}, delayTime));

			delayTime += skill.modelData.before_time;

			timeHandlers.Add(this.viewManager.timeEventManager.CreateEvent(
										() =>
										{skill.source.Idle();
										}, delayTime));
		}
		else
		{
			double delayTime = 0;

			// Other skills are cast in place: with before_time 0.3 and skill_time 1.0, the
			// projectile launches at 0.3, flies 0.2 and hits at 0.5 with 0.8 seconds of the skill
			// left.
			skill.source.StandTo();

			skill.source.Release(skill.modelData.release_effect);

			delayTime += skill.modelData.before_time;

			timeHandlers.Add(viewManager.timeEventManager.CreateEvent(
			                            () => skill.source.ProjectTo(skill, projectFlyDuration),
			                            delayTime));


			delayTime += projectFlyDuration;

			timeHandlers.Add(viewManager.timeEventManager.CreateEvent(
			                            () =>
			                                skill.source.HitTargets(skill,
			                                                   (float)skill.modelData.skill_time - projectFlyDuration),
			                            delayTime));
		}
	}

	public void EndSkill(ViewOneSkill skill)
	{
		skill.source.Idle();
	}

	public void TriggerBuff(ViewOneBuff buff)
	{
		// The buff's view is looked up by its guid in the owning view's buff table.
		var viewBuff = buff.viewOne.viewBuffs[buff.guid];
		viewBuff.TriggerBuff(buff);
	}

	public void EndBattleCopy()
	{
		foreach (var timeHandler in timeHandlers)
		{
			TimeEventManager.Delete(timeHandler);
		}

		// The list is emptied so the next battle starts with only its own handlers.
		timeHandlers.Clear();
	}
}
