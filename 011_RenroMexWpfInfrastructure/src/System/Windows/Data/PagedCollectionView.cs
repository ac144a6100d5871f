using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using RenroMex.Wpf.Infrastructure.Data;

namespace System.Windows.Data
{
	/// <summary>
	/// A collection view that shows one page of its source at a time. The view holds the items of
	/// the current page; a PageSize of 0 shows the whole source. A source that raises
	/// CollectionChanged is followed.
	/// </summary>
	public class PagedCollectionView : ListCollectionView
	{
		private readonly IEnumerable source;
		private int pageIndex;
		private int pageSize;

		public PagedCollectionView(IEnumerable source)
			: base(new List<object>())
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			this.source = source;
			var observable = source as INotifyCollectionChanged;
			if (observable != null)
			{
				observable.CollectionChanged += (s, ea) => this.Refresh();
			}
			this.Refresh();
		}

		private List<object> Page
		{
			get { return (List<object>)this.SourceCollection; }
		}

		/// <summary>
		/// The items of the source, not only of the current page.
		/// </summary>
		public int ItemCount
		{
			get { return this.source.Cast<object>().Count(); }
		}

		/// <summary>
		/// Number of pages; at least 1, and 1 when paging is off.
		/// </summary>
		public int PageCount
		{
			get { return this.pageSize <= 0 ? 1 : Math.Max(1, (this.ItemCount + this.pageSize - 1) / this.pageSize); }
		}

		/// <summary>
		/// Zero-based index of the page shown.
		/// </summary>
		public int PageIndex
		{
			get { return this.pageIndex; }
		}

		/// <summary>
		/// Items per page; 0 turns paging off. Changing it goes back to the first page.
		/// </summary>
		public int PageSize
		{
			get { return this.pageSize; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value", PagedCollectionViewResources.InvalidPageSize);
				}
				if (value == this.pageSize)
				{
					return;
				}

				this.pageSize = value;
				this.pageIndex = 0;
				this.Refresh();
				this.OnPropertyChanged(new PropertyChangedEventArgs("PageSize"));
				this.OnPropertyChanged(new PropertyChangedEventArgs("PageIndex"));
			}
		}

		public bool CanChangePage
		{
			get { return this.pageSize > 0; }
		}

		public bool MoveToFirstPage()
		{
			return this.MoveToPage(0);
		}

		public bool MoveToPreviousPage()
		{
			return this.MoveToPage(this.pageIndex - 1);
		}

		public bool MoveToNextPage()
		{
			return this.MoveToPage(this.pageIndex + 1);
		}

		public bool MoveToLastPage()
		{
			return this.MoveToPage(this.PageCount - 1);
		}

		/// <summary>
		/// Shows the page with the zero-based index; false when paging is off or there is no such
		/// page.
		/// </summary>
		public bool MoveToPage(int pageIndex)
		{
			if (!this.CanChangePage || pageIndex < 0 || pageIndex >= this.PageCount)
			{
				return false;
			}

			this.pageIndex = pageIndex;
			this.Refresh();
			this.OnPropertyChanged(new PropertyChangedEventArgs("PageIndex"));
			return true;
		}

		protected override void RefreshOverride()
		{
			// The base constructor refreshes before the source is set.
			if (this.source != null)
			{
				this.LoadPage();
			}
			base.RefreshOverride();
			this.OnPropertyChanged(new PropertyChangedEventArgs("ItemCount"));
			this.OnPropertyChanged(new PropertyChangedEventArgs("PageCount"));
		}

		/// <summary>
		/// Copies the current page's items from the source; when the source shrank below the page,
		/// the last page is shown.
		/// </summary>
		private void LoadPage()
		{
			var items = this.source.Cast<object>().ToList();
			if (this.pageSize > 0)
			{
				var lastPage = Math.Max(0, (items.Count - 1) / this.pageSize);
				if (this.pageIndex > lastPage)
				{
					this.pageIndex = lastPage;
				}
				items = items.Skip(this.pageIndex * this.pageSize).Take(this.pageSize).ToList();
			}

			this.Page.Clear();
			this.Page.AddRange(items);
		}
	}
}
