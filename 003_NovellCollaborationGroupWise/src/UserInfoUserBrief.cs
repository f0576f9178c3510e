/*
 * Exposes a GroupWise UserInfo as a UserBrief, reading uuid as Id and name as Name on each access.
 */
using Novell.Collaboration.Model;
using Novell.Collaboration.GroupWise.Service;

namespace Novell.Collaboration.GroupWise
{
    internal class UserInfoUserBrief : UserBrief
    {
        private UserInfo _userinfo;

        public UserInfoUserBrief(UserInfo userinfo)
        {
            _userinfo = userinfo;
        }

        public string Id { get { return _userinfo.uuid; } }
        public string Name { get { return _userinfo.name; } }
    }
}
