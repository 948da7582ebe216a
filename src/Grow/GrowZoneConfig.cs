/*
 * Wraps one PBInstConfig message, stored exactly as passed in.
 */
using Com.Communication;
namespace Grow
{
    public class GrowZoneConfig
    {
        public PBInstConfig instConfig;
        public GrowZoneConfig(PBInstConfig data)
        {
            this.instConfig = data;
        }

    }
}
