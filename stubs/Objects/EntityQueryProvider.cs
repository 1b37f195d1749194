// Part of the stand-in for Entity Framework 4's ObjectContext (System.Data.Objects): runs LINQ
// queries over ObjectSet<T> stand-ins by reading the tables when the query is executed and
// applying LINQ to objects to the rows.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace System.Data.Objects
{
    internal sealed class EntityQueryProvider : IQueryProvider
    {
        private readonly ObjectContext mContext;

        internal EntityQueryProvider(ObjectContext context)
        {
            mContext = context;
        }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
        {
            return new EntityQuery<TElement>(this, expression);
        }

        public IQueryable CreateQuery(Expression expression)
        {
            Type lElementType = expression.Type.GetInterfaces().Concat(new[] { expression.Type })
                .First(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .GetGenericArguments()[0];
            return (IQueryable)Activator.CreateInstance(typeof(EntityQuery<>).MakeGenericType(lElementType),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { this, expression }, null);
        }

        public TResult Execute<TResult>(Expression expression)
        {
            QueryRun lRun = new QueryRun(mContext);
            Expression lExpression = lRun.Visit(expression);
            TResult lResult = ((IQueryProvider)new EnumerableQuery<TResult>(lExpression)).Execute<TResult>(lExpression);
            // Only a result that is itself a newly read entity starts being tracked, here and in
            // Enumerate. An entity inside a projected result, such as an anonymous type, stays
            // untracked, unlike Entity Framework, which also tracks entities materialized in
            // projections.
            lRun.Attach(lResult);
            return lResult;
        }

        public object Execute(Expression expression)
        {
            QueryRun lRun = new QueryRun(mContext);
            Expression lExpression = lRun.Visit(expression);
            object lResult = ((IQueryProvider)new EnumerableQuery<object>(lExpression)).Execute(lExpression);
            lRun.Attach(lResult);
            return lResult;
        }

        /// <summary>Reads the tables when enumeration starts, then yields the results.</summary>
        internal IEnumerable<TElement> Enumerate<TElement>(Expression expression)
        {
            QueryRun lRun = new QueryRun(mContext);
            Expression lExpression = lRun.Visit(expression);
            foreach (TElement lItem in new EnumerableQuery<TElement>(lExpression))
            {
                lRun.Attach(lItem);
                yield return lItem;
            }
        }

        /// <summary>
        /// One execution of a query: replaces each ObjectSet in it by the rows of its table, read
        /// once, and starts tracking the newly read entities that the query returns.
        /// </summary>
        private sealed class QueryRun : ExpressionVisitor
        {
            private readonly ObjectContext mContext;
            private readonly Dictionary<object, Expression> mLoaded = new Dictionary<object, Expression>();
            private readonly Dictionary<object, Action> mCandidates = new Dictionary<object, Action>(ReferenceComparer.Instance);

            internal QueryRun(ObjectContext context)
            {
                mContext = context;
            }

            protected override Expression VisitConstant(ConstantExpression node)
            {
                IEntitySet lSet = node.Value as IEntitySet;
                if (lSet == null)
                {
                    return node;
                }
                Expression lRows;
                if (!mLoaded.TryGetValue(lSet, out lRows))
                {
                    IQueryable lQueryable = mContext.RunOnConnection(c => lSet.Load(c, mCandidates));
                    lRows = Expression.Constant(lQueryable, typeof(IQueryable<>).MakeGenericType(lQueryable.ElementType));
                    mLoaded.Add(lSet, lRows);
                }
                return lRows;
            }

            internal void Attach(object item)
            {
                Action lAttach;
                if (item != null && mCandidates.TryGetValue(item, out lAttach))
                {
                    mCandidates.Remove(item);
                    lAttach();
                }
            }
        }
    }

    /// <summary>A query over ObjectSet stand-ins; it runs each time it is enumerated.</summary>
    internal sealed class EntityQuery<T> : IOrderedQueryable<T>
    {
        private readonly EntityQueryProvider mProvider;
        private readonly Expression mExpression;

        internal EntityQuery(EntityQueryProvider provider, Expression expression)
        {
            mProvider = provider;
            mExpression = expression;
        }

        public Type ElementType { get { return typeof(T); } }

        public Expression Expression { get { return mExpression; } }

        public IQueryProvider Provider { get { return mProvider; } }

        public IEnumerator<T> GetEnumerator()
        {
            return mProvider.Enumerate<T>(mExpression).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
