/*
 * Keeps users in a list and looks them up by passport through a string indexer.
 */
using System.Collections.Generic;
using System.Collections;
using Utility.Data;

namespace Utility
{
    /// <summary>
    /// 用户集合
    /// </summary>
    public class UserCollection
    {
        public UserCollection() { }
        ArrayList userlist = new ArrayList();

        public void add(User x)
        {
            userlist.Add(x);
        }

        public User this[string passport]
        {
            get
            {
                foreach (User p in userlist)
                {
                    if (p.user_passport == passport) return p;
                }
                // Reading an unknown passport never returns null. A new User with that passport is
                // added and returned, so lookups can grow the list.
                User user = new User();
                user.user_passport = passport;
                userlist.Add(user);
                return user;
            }
            set
            {

                foreach (User p in userlist)
                {
                    if (p.user_passport == passport)
                    {
                        // Replaces the first match. Returning right after changing the list stops
                        // the foreach from going on over a modified ArrayList, which would throw.
                        userlist.Remove(p);
                        userlist.Add(value);
                        return;
                    }
                }
                // With no match, value is added even if its own passport differs from the key.
                userlist.Add(value);
            }
        }
    }
}
