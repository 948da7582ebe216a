/*
 * Wraps one CustomMenpaiInfo message, stored exactly as passed in.
 */
using Com.Communication;
namespace Grow
{
    public class GrowGlobalMenpaiData
    {
        public CustomMenpaiInfo customMenpaiInfo;
        public GrowGlobalMenpaiData(CustomMenpaiInfo pb)
        {
            this.customMenpaiInfo = pb;
        }
    }
}
