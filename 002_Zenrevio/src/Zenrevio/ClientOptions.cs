/*
 * Suppresses this failure off the ground by returning null; otherwise takes the base armed failure
 * and sets its ias from PathTree.parentVersion.Next(40, 100).
 */
using CyvoTor;

namespace ZenreVio
{
    class ClientOptions : Failure
    {
        public ClientOptions(string id, string groupMember)
            : base(id, null, null, id, null, groupMember)
        {
        }

        public override ArmedFailure getUsecase()
        {
            if (!PathTree.EditClient.onGround)
            {
                return null;
            }
            var failure = base.getUsecase();
            failure.ias = PathTree.parentVersion.Next(40, 100);

            return failure;
        }
    }
}
