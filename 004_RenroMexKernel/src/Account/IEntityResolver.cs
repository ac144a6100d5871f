/*
 * Contracts for looking up entities with Guid keys, either by a set of ids or by search text, and
 * for returning results through a callback.
 */
using System;
using System.Collections.Generic;
using RenroMex.Kernel.Domain;

namespace RenroMex.Kernel.Account
{
	public interface IEntityResolver<T> where T : Entity<Guid>
	{
		void GetListByIds(IEnumerable<Guid> ids, Action<IEnumerable<T>, Exception> callback);
		/// <summary>
		/// The callback receives the found entities or an exception.
		/// </summary>
		void GetListByString(string searchText, Action<IEnumerable<T>, Exception> callback, int limit = 0);
	}
}
