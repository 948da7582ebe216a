/*
 * Wraps one PBConfigData message, stored as passed in.
 */
using Com.Communication;
namespace Grow
{
    public class GrowGlobalConfigData
    {
        public PBConfigData instConfigData;
        public GrowGlobalConfigData(PBConfigData data)
        {
            this.instConfigData = data;
        }
    }
}
