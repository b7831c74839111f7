/*
 * Stand-in for the host's extension methods and collections (Common.Infrastructure.Extensions,
 * .Common.Extensions, .Common.Collections): tolerance comparisons, null helpers, a range-replacing
 * observable collection, and the dictionary query that effect dependencies use, handed on to
 * System.Linq.Dynamic.Core.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace Common.Infrastructure.Extensions
{
    public static class Extensions
    {
        public const double DefaultTolerance = 1e-6;

        public static bool IsCloseTo(this double value, double other, double tolerance = DefaultTolerance)
        {
            return Math.Abs(value - other) < tolerance;
        }

        public static bool IsNotCloseTo(this double value, double other, double tolerance = DefaultTolerance)
        {
            return !value.IsCloseTo(other, tolerance);
        }

        public static T OrThrowIfNull<T>(this T value, string name) where T : class
        {
            return value ?? throw new ArgumentNullException(name);
        }

        public static void ForEachNullSafe<T>(this IEnumerable<T> items, Action<T> action)
        {
            if (items == null)
            {
                return;
            }

            foreach (var item in items)
            {
                action(item);
            }
        }

        public static void AddIfNotNull<T>(this ICollection<T> items, T item) where T : class
        {
            if (item != null)
            {
                items.Add(item);
            }
        }

        /// <summary>A dictionary whose indexer gives the default value for a missing key.</summary>
        public static SafeIndexerDictionary<TKey, TValue> ToSafeIndexerDictionary<T, TKey, TValue>(this IEnumerable<T> items, Func<T, TKey> key, Func<T, TValue> value)
        {
            var result = new SafeIndexerDictionary<TKey, TValue>();
            foreach (var item in items)
            {
                result[key(item)] = value(item);
            }

            return result;
        }

        public static IQueryable<T> ToQueryableObject<T>(this T item)
        {
            return new[] { item }.AsQueryable();
        }

        /// <summary>True when the object satisfies the predicate (a dynamic LINQ expression over it).</summary>
        public static bool QueryAll<T>(this IQueryable<T> items, string predicate)
        {
            return items.All(predicate);
        }
    }

    public class SafeIndexerDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public new TValue this[TKey key]
        {
            get => TryGetValue(key, out var value) ? value : default;
            set => base[key] = value;
        }
    }
}

namespace Common.Infrastructure.Common.Extensions
{
    public static class Extensions
    {
        public static string OrNullIfEmpty(this string value)
        {
            return string.IsNullOrEmpty(value) ? null : value;
        }

        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}

namespace Common.Infrastructure.Common.Collections
{
    public class RangeObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>Replaces the whole content and raises one Reset notification.</summary>
        public void Replace(IEnumerable<T> items)
        {
            var list = items.ToList();
            Items.Clear();
            foreach (var item in list)
            {
                Items.Add(item);
            }

            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
