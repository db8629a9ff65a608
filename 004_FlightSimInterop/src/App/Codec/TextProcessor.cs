/*
 * Evaluator whose CheckName and Describe forward to static overloads, passing itself.
 */
namespace App.Codec
{
    partial class TextProcessor : EvaluatorBase
    {
        public bool CheckName(string c) => CheckName(this, c);
        public string Describe(CompatibilityLevel c) => Describe(this, c);
		public int Code = 1013;
	}
}
