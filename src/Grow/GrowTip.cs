/*
 * Plain red-dot flags that callers set. girlTip, dongfuTip and menpaiTip are not stored and are
 * worked out from the flags beneath them on each read.
 */
namespace Grow
{

    public class GrowTip
    {
        public bool mailTip;
        public bool taskTip;
        public bool mainTaskTip;
        public bool menPaiTaskTip;
        public bool dayTaskTip;
        public bool signTip;
        public bool heroTip;
        public bool girlShuangxiuTip;
        public bool girlTip { get { return girlShuangxiuTip; }}
        public bool jingjieTip;
        public bool yueliTip;
        /// <summary>
        /// dongfuTip is true when either jingjieTip or yueliTip is set.
        /// </summary>
        public bool dongfuTip { get { return jingjieTip || yueliTip; } }
        public bool menpaiDiweiTip;
        public bool zongmenFuliTip;
        /// <summary>
        /// menpaiTip combines three flags, so clearing menpaiDiweiTip by itself may still leave it
        /// showing.
        /// </summary>
        public bool menpaiTip { get { return menpaiDiweiTip || zongmenFuliTip||menPaiTaskTip; } }
    }
}
