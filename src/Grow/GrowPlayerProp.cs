/*
 * Wraps one player prop record. isDirty is set on construction and on every Update, and the
 * dictionary model is looked up again by propId on each access.
 */
using Com.Communication;

namespace Grow{
	public class GrowPlayerProp
	{
		public PBInstPlayerProp instPlayerProp;

		public bool isDirty{
			get;
			set;
		}

		public DictPlayerProp.Model modelData{
			get{
				return DictDataManager.Instance.dictPlayerProp.GetModel(instPlayerProp.propId);
			}
		}

		public GrowPlayerProp(GrowFullPlayer parentPlayer,PBInstPlayerProp instPlayerProp)
		{
			this.instPlayerProp = instPlayerProp;
			isDirty = true;
		}

		public void Update(PBInstPlayerProp instPlayerProp){
			this.instPlayerProp = instPlayerProp;		
			isDirty = true;
		}

	}
}
