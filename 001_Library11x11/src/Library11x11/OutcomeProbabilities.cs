/*
 * Plain value type holding win, draw and lose probabilities as floats; its default is all zeros.
 */
namespace Library11x11
{
    public struct OutcomeProbabilities
    {
        public float winProbability;

        public float drawProbability;

        public float loseProbability;
    }
}
