/*
 * Provides null-tolerant helpers. The Execute overloads invoke an Action of zero, one or two
 * arguments only when it is not null, so events and optional callbacks without subscribers can be
 * fired without a check. Contains answers false for a null list instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace Mimenia.SDK
{
    public static class Extensions
    {
        /// <summary>
        /// Invokes the action unless it is null.
        /// </summary>
        public static void Execute(this Action pAction)
        {
            if (pAction != null)
                pAction();
        }

        public static void Execute<T>(this Action<T> pAction, T pArg)
        {
            if (pAction != null)
                pAction(pArg);
        }

        public static void Execute<T1, T2>(this Action<T1, T2> pAction, T1 pArg1, T2 pArg2)
        {
            if (pAction != null)
                pAction(pArg1, pArg2);
        }

        /// <summary>
        /// False for a null list.
        /// </summary>
        public static bool Contains<T>(List<T> pList, T pItem)
        {
            return pList != null && pList.Contains(pItem);
        }
    }
}
