/*
 * Wraps one owned good instance from the server and looks up its dictionary model on first use. It
 * classifies the good as a fragment or an item by the model's good_type.
 */
using Com.Communication;
namespace Grow {
	public class GrowGood{

		public PBInstGood instGood;


		public GrowFullPlayer fullPlayer{
			get;
			private set;
		}
		private DictGood.Model _modelData;
		public DictGood.Model modelData{
			get 
			{
				// The model is looked up once by goodId and then cached; Update swaps instGood but
				// keeps this cached model.
				if(_modelData==null)
				{
					_modelData = DictDataManager.Instance.dictGood.GetModel(instGood.goodId);
				}
				return _modelData;
			}
		}
		public bool IsSuipian{
			get{
				return modelData.good_type == "suipian" || modelData.good_type == "equip_suipian" || modelData.good_type=="girl_suipian";
			}
		}

		public bool IsDaoju{
			get{
				return modelData.good_type == "daoju" ;
			}
		}
		public GrowGood(GrowFullPlayer parentPlayer,PBInstGood ig)
		{
			fullPlayer = parentPlayer;
			instGood = ig;
		}

		public void Update(PBInstGood updateInstGood){
			instGood = updateInstGood;
		}
	}
}
