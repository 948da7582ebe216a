/*
 * Holds one chapter instance from the server alongside the player that owns it, and finds the
 * chapter's static definition again on every read.
 */
using Com.Communication;

namespace Grow
{
    public class GrowChapter
    {

        public GrowFullPlayer fullPlayer { get; private set; }
        public DictChapterChapter.Model modelData
        {
            get
            {
                // The definition is looked up from instChapter on each access, so once Update
                // swaps in a new instance, modelData follows it.
                return DictDataManager.Instance.dictChapterChapter.GetModel(instChapter.chapterId);
            }
        }
        public PBInstChapter instChapter;


        /// <summary>
        /// A private parameterless constructor means every chapter is created with an owner and an
        /// instance.
        /// </summary>
        private GrowChapter()
        {
        }
        public GrowChapter(GrowFullPlayer parentPlayer, PBInstChapter inst)
        {
            this.fullPlayer = parentPlayer;
            this.instChapter = inst;
        }

        public void Update(PBInstChapter inst)
        {
            this.instChapter = inst;
            
        }

    }
}
