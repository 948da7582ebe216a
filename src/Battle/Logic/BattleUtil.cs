/*
 * Evaluates table-driven formula groups. Calculate fetches a group's ordered rows, resolves each
 * row's left and right operands through GetVal, combines them with the row's operator, and returns
 * the last row's result. An operand can be a literal, a field of the caster, defender, skill or
 * skill table read by reflection, an earlier row, a random draw, or another group that is
 * evaluated recursively and cached in the shared dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Battle.Logic;
using System.Reflection;

namespace Battle.Logic
{
    public class BattleUtil
    {
        /// <summary>
        /// Reads a public instance property with that name first, then a public field. It returns 0
        /// when neither exists, so a misspelled name in the table silently yields 0.
        /// </summary>
        static double GetRefVal(object o, string val)
        {
            //获取属性：XXX-XXXX
            Type type = o.GetType();

            PropertyInfo propertyInfo = type.GetProperty(val);
            if (propertyInfo != null)
            {
                return Convert.ToDouble(propertyInfo.GetValue(o, null));
            }

            FieldInfo fieldInfo = type.GetField(val);
            if (fieldInfo != null)
            {
                return Convert.ToDouble(fieldInfo.GetValue(o));
            }

            return 0;
        }

        static double GetVal(BattleLogicSkill skill, BattleLogicHero defence, double[] results, string target, string val, ref Dictionary<string, double> gongshi_results)
        {
 
            if (target == "val")
            {
                return double.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
            }


            if (target == "attack")
            {
                return GetRefVal(skill.source, val);
            }

            if (target == "defence")
            {
                return GetRefVal(defence, val);
            }

            if (target == "skill")
            {
                return GetRefVal(skill, val);
            }

            if (target == "skill_model_data")
            {
                return GetRefVal(skill.modelData, val);
            }

            if (target == "gongshi_order")
            {
                // Row numbers are 1-based within the same group, so "2" reads the second row's
                // result; a row not yet computed still holds 0.
                return results[int.Parse(val) - 1];
            }

            if (target == "random_val")
            {
                return skill.source.logic.randomUtil.value;
            }

            if (target == "gongshi")
            {
                // A nested group already computed in this top-level call is reused rather than
                // evaluated again, so its random draws are not repeated.
                if (gongshi_results.ContainsKey(val))
                {
                    return gongshi_results[val];
                }
                else
                {
                    return Calculate(val, skill, defence, ref gongshi_results);
                }
            }

            Debug.LogError("对象错误:" + target);
            return 0;
        }

        public static double Calculate(string cal_group_id,
                                     BattleLogicSkill skill, BattleLogicHero defence, ref Dictionary<string, double> gongshi_results)
        {
            var models = DictDataManager.Instance.dictHeroSkillCalculate.GetModels(cal_group_id);

            // A group with no rows throws, and the message names the skill.
            if (models.Count == 0)
            {
                throw new Exception("公式出错:" + cal_group_id + " skill" + skill.modelData.name);
            }

            double[] results = new double[models.Count];

            for (int i = 0; i < models.Count; ++i)
            {
                var it = models[i];
                double left = GetVal(skill, defence, results, it.left_target, it.left, ref gongshi_results);
                double right = GetVal(skill, defence, results, it.right_target, it.right, ref gongshi_results);

                // Example: row 1 is attack attackVal * skill dmgFactor, 200 * 1.3 = 260; row 2 is
                // gongshi_order 1 - val 50, giving 210, which the group returns. An unknown
                // operator stores 0.
                switch (it.cal_operator)
                {
                    case "+":
                        results[i] = left + right;
                        break;
                    case "-":
                        results[i] = left - right;
                        break;
                    case "*":
                        results[i] = left * right;
                        break;
                    case "/":
                        results[i] = left / right;
                        break;
                    case "min":
                        results[i] = Math.Min(left, right);
                        break;
                    case "max":
                        results[i] = Math.Max(left, right);
                        break;
                    default:
                        results[i] = 0;
                        break;
                }
            }

            // Add throws if the group id is already cached, which is why callers clear the
            // dictionary before each top-level call.
            gongshi_results.Add(cal_group_id, results[results.Length - 1]);
            return results[results.Length - 1];
        }
    }
}
