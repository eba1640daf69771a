// Small working replacement of the Entitas ECS: Matcher (AllOf only), equal when it names the same
// component indices.
using System.Linq;

namespace Entitas
{
    /// <summary>Matches the entities that have all of its components.</summary>
    public sealed class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : class, IEntity
    {
        private readonly int[] mIndices;

        private Matcher(int[] indices) => mIndices = indices.Distinct().OrderBy(i => i).ToArray();

        public int[] indices => mIndices;

        /// <summary>Component names by index, used only by ToString.</summary>
        public string[] componentNames { get; set; }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices) => new Matcher<TEntity>(indices);

        /// <summary>A matcher needing every index of the given matchers.</summary>
        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers)
        {
            Matcher<TEntity> matcher = new Matcher<TEntity>(matchers.SelectMany(m => m.indices).ToArray());
            matcher.componentNames = (matchers.FirstOrDefault() as Matcher<TEntity>)?.componentNames;
            return matcher;
        }

        public bool Matches(TEntity entity) => mIndices.All(entity.HasComponent);

        public override bool Equals(object obj)
        {
            Matcher<TEntity> other = obj as Matcher<TEntity>;
            return other != null && mIndices.SequenceEqual(other.mIndices);
        }

        public override int GetHashCode() => mIndices.Aggregate(17, (hash, index) => hash * 31 + index);

        public override string ToString()
        {
            return "AllOf(" + string.Join(", ", mIndices.Select(i => componentNames != null ? componentNames[i] : i.ToString())) + ")";
        }
    }
}
