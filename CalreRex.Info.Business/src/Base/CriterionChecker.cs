/*
 * Checks an entered value against a quality criterion and returns whether it is accepted, together
 * with the messages collected. The criterion's data type picks the rule: numeric range, text range
 * and length, membership in the criterion's value list, or date parsing. Range and length breaches
 * block only when the criterion's blocking flag is set. Unparseable numbers or dates and unlisted
 * values always block.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Base
{
    public class CriterionChecker
    {
        private ILanteNiaDal dal;
        public CriterionChecker(ILanteNiaDal dal)
        {
            this.dal = dal;
        }
        public async Task<Tuple<bool, string>> Check(pcritqu crit, string value)
        {
            // Tuple<IsOk, Message>
            bool result = true;
            // When false, out-of-range and too-long values still produce a message but the result
            // stays true, so the caller gets only a warning.
            bool bloq = crit.VALBLQ_CQ;

            // A null value is accepted with a null message, unlike other accepted values, whose
            // message is an empty string.
            if (value == null)
            {
                return new Tuple<bool, string>(true, null);
            }

            // Messages are appended back to back, so a value that breaks several rules yields one
            // concatenated string.
            StringBuilder sb = new StringBuilder();

            switch (crit.TYPDON_CQ)
            {
                case "N":
                    // The value is parsed with the invariant culture, so the decimal separator is
                    // a dot, and the bounds use the same culture. Example: with minimum "10" and
                    // value "7.5", the minimum message is appended, and the result is false only
                    // if blocking.
                    if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double dvalue))
                    {
                        if (!string.IsNullOrEmpty(crit.VALMIN_CQ))
                        {
                            double min = double.Parse(crit.VALMIN_CQ, CultureInfo.InvariantCulture);
                            if (dvalue < min)
                            {
                                sb.Append("La valeur saisie est inférieure au minimum autorisé ").Append(crit.VALMIN_CQ);
                                if (bloq)
                                {
                                    result = false;
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(crit.VALMAX_CQ))
                        {
                            double max = double.Parse(crit.VALMAX_CQ, CultureInfo.InvariantCulture);
                            if (dvalue > max)
                            {
                                sb.Append("La valeur saisie est supérieur au maximum autorisé ").Append(crit.VALMAX_CQ);
                                if (bloq)
                                {
                                    result = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        sb.Append("La valeur saisie n'est pas une donnée numérique");
                        result = false;
                    }

                    break;
                case "A":
                    // Bounds are compared as strings with CompareTo, which is culture-sensitive
                    // and not numeric. With minimum "B", the value "A" is below it, and "10" sorts
                    // before "9".
                    if (!string.IsNullOrEmpty(crit.VALMIN_CQ) && crit.VALMIN_CQ.CompareTo(value) > 0)
                    {
                        sb.Append("La valeur saisie est inférieure au minimum autorisé ").Append(crit.VALMIN_CQ);
                        if (bloq)
                        {
                            result = false;
                        }
                    }
                    if (!string.IsNullOrEmpty(crit.VALMAX_CQ) && crit.VALMAX_CQ.CompareTo(value) < 0)
                    {
                        sb.Append("La valeur saisie est supérieur au maximum autorisé ").Append(crit.VALMAX_CQ);
                        if (bloq)
                        {
                            result = false;
                        }
                    }
                    // A maximum length of zero or less means there is no length limit.
                    if (crit.LONENT_CQ > 0 && value.Length > crit.LONENT_CQ)
                    {
                        sb.Append("Le texte ne doit pas avoir plus de ").Append(crit.LONENT_CQ).Append(" caractères");
                        if (bloq)
                        {
                            result = false;
                        }
                    }
                    break;
                case "L":
                    var manager = ManagerFactory.GetManager<IQualityCriterionListManager>();
                    // The value must exist as a code in the list attached to this criterion's
                    // code.
                    if (!await manager.CheckIfExistsAsync(dal, new QualityCriterionListPk() { Criterion = crit.CODCRQ_CQ, Code = value }))
                    {
                        sb.Append("La valeur saisie ne fait pas partie des valeurs autorisées");
                        result = false;
                    }
                    break;
                case "D":
                    // The date is parsed using the current culture's formats.
                    if (!DateTime.TryParse(value, out var dd))
                    {
                        sb.Append("La valeur saisie n'est pas une date valide");
                        result = false;
                    }
                    break;
                // Unknown data types accept any value with an empty message.
                default:
                    break;
            }
            return new Tuple<bool, string>(result, sb.ToString());
        }
    }
}
