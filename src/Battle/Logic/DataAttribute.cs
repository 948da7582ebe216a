/*
 * One battle attribute of a hero (attack, defence, hp, ...). Init sets it from the input; buffs
 * raise or lower value while they last.
 */
namespace Battle.Logic
{
    public class DataAttribute
    {
        public double value;

        public void Init(double baseValue)
        {
            this.value = baseValue;
        }
    }
}
