/*
 * Vectoring modes with NONE at zero and intercepts in left and right forms.
 */
namespace App.Views
{
    internal enum VectorMode
    {
        NONE,
        OWNNAV,
        VECTORS_ROUTE,
        VECTORS_INTERCEPT_LEFT,
        VECTORS_INTERCEPT_RIGHT
    }
}
