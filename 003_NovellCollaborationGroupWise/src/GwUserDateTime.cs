/*
 * Pairs a timestamp with a brief user record built from a GroupWise name and email. Both values
 * are fixed in the constructor.
 */
using System;

using GwNameAndEmail = Novell.Collaboration.GroupWise.Service.NameAndEmail;
using Novell.Collaboration.GroupWise.Properties;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;

namespace Novell.Collaboration.GroupWise
{
    internal class GwUserDateTime : UserDateTime
    {
        protected DateTime _dt;
        protected UserBrief _user;

        public GwUserDateTime(DateTime dt, GwNameAndEmail nameAndEmail)
        {
            _dt = dt;
            // Copies uuid and displayName. A null nameAndEmail gives a user with a null id and the
            // localized unknown-user name instead.
            if (nameAndEmail != null) {
                 _user = new UserBriefImpl(nameAndEmail.uuid, nameAndEmail.displayName);
            } else {
                _user = new UserBriefImpl(null, Resources.Str_Unknown_User);
            }
        }

        public DateTime DateTime { get { return _dt; } }
        public UserBrief User { get { return _user; } }

    }
}
