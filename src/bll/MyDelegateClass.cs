/*
 * Declares two generic callback types that each take one value and return nothing.
 */
namespace BRARITIA.bll
{
    public class MyDelegateClass
    {
        public delegate void DelegateActionSuccess<T>(T obj);

        public delegate void DelegateActionFail<T>(T obj);
    }
}
