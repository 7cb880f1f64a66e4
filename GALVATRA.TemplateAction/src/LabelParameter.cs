/*
 * Pairs a label parameter name with its value as plain strings.
 */
namespace GALVATRA.TemplateAction
{
    public struct LabelParameter
    {
        public string LPName;
        public string LPValue;
    }
}
