/*
 * Four truth checks, numbered from IS_TRUE at zero to IS_NOT_NULL at three.
 */
namespace App.Serialization
{
    enum TruthTest
    {
        IS_TRUE,
        IS_FALSE,
        IS_NULL,
        IS_NOT_NULL
    }
}
