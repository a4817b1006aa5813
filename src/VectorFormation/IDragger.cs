/*
 * A contract whose single member is a parameterless Reset call.
 */
namespace VectorFormation
{
    public interface IDragger
    {
        void Reset();
    }
}
