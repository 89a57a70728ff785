// Plain stand-in for Captain of Industry's Mafi API, written from the mod's calls (not the game's code).
// 简易替身：日志、Option、依赖注入（交给 Microsoft.Extensions.DependencyInjection）与数值类型。
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;

namespace System.Runtime.CompilerServices
{
    internal static class IsExternalInit { }
}

namespace Mafi
{
    /// 日志：写到控制台
    public static class Log
    {
        public static void Info(string message) => Console.WriteLine("[Info] " + message);

        public static void Error(string message) => Console.WriteLine("[Error] " + message);
    }

    public readonly struct Option<T>
    {
        private readonly T m_value;

        public bool HasValue { get; }

        public T Value => HasValue ? m_value : throw new InvalidOperationException("Option 没有值");

        private Option(T value)
        {
            m_value = value;
            HasValue = value != null;
        }

        public static Option<T> Some(T value) => new Option<T>(value);

        public static Option<T> None => default;

        public T ValueOrThrow() => Value;

        public static implicit operator Option<T>(T value) => new Option<T>(value);
    }

    public static class OptionExtensions
    {
        public static Option<T> SomeOption<T>(this T value) => Option<T>.Some(value);
    }

    public readonly record struct VersionSlim(int Major, int Minor, int Patch);

    public enum RegistrationMode { AsSelf, AsAllInterfaces, AsEverything }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GlobalDependencyAttribute : Attribute
    {
        /// <summary>
        /// Both arguments are ignored and ModdedGame never looks for this attribute. In the game,
        /// classes marked with it are registered in the dependency container automatically.
        /// </summary>
        public GlobalDependencyAttribute(RegistrationMode mode, bool onlyInDebug = false) { }
    }

    /// 依赖注册，最终交给 Microsoft.Extensions.DependencyInjection
    public sealed class DependencyResolverBuilder
    {
        private readonly IServiceCollection m_services = new ServiceCollection();

        public InstanceRegistration<T> RegisterInstance<T>(T instance) where T : class => new InstanceRegistration<T>(m_services, instance);

        public DependencyRegistration<T> RegisterDependency<T>() where T : class => new DependencyRegistration<T>(m_services);

        public DependencyResolver BuildResolver() => new DependencyResolver(m_services.BuildServiceProvider());

        public sealed class InstanceRegistration<T> where T : class
        {
            private readonly IServiceCollection m_services;
            private readonly T m_instance;

            internal InstanceRegistration(IServiceCollection services, T instance)
            {
                m_services = services;
                m_instance = instance;
            }

            public InstanceRegistration<T> As<TAs>() => As(typeof(TAs));

            public InstanceRegistration<T> As(Type type)
            {
                m_services.AddSingleton(type, m_instance);
                return this;
            }
        }

        /// 一次注册只创建一个实例，As 的各个类型共用它
        public sealed class DependencyRegistration<T> where T : class
        {
            private readonly IServiceCollection m_services;
            private T m_instance;

            internal DependencyRegistration(IServiceCollection services) => m_services = services;

            public DependencyRegistration<T> As<TAs>()
            {
                m_services.AddSingleton(typeof(TAs), sp => m_instance ??= ActivatorUtilities.CreateInstance<T>(sp));
                return this;
            }

            public DependencyRegistration<T> AsSelf() => As<T>();
        }
    }

    public sealed class DependencyResolver
    {
        private readonly IServiceProvider m_provider;

        internal DependencyResolver(IServiceProvider provider) => m_provider = provider;

        public T Resolve<T>() => m_provider.GetRequiredService<T>();
    }

    // ---- 数值类型：只保存数值，不做模拟 ----

    public readonly record struct Fix32(double Value)
    {
        /// <summary>
        /// Fix32 keeps a double here, while the game's Fix32 is a fixed-point number, so values and
        /// rounding can differ from the game's.
        /// </summary>
        public static readonly Fix32 Zero = new Fix32(0);
        public static readonly Fix32 Quarter = new Fix32(0.25);

        public static implicit operator Fix32(int value) => new Fix32(value);

        public override string ToString() => Value.ToString();
    }

    public readonly record struct Percent(double Value)
    {
        public static readonly Percent Zero = new Percent(0);
        public static readonly Percent Hundred = new Percent(100);

        public override string ToString() => Value + "%";
    }

    public readonly record struct Duration(int Ticks)
    {
        public const int TICKS_PER_SECOND = 10;

        public double Seconds => (double)Ticks / TICKS_PER_SECOND;

        public double Minutes => Seconds / 60;

        public static Duration FromKeyframes(int keyframes) => new Duration(keyframes);

        public override string ToString() => Seconds + "s";
    }

    public readonly record struct Quantity(int Value)
    {
        public static readonly Quantity Zero = new Quantity(0);
        public static readonly Quantity One = new Quantity(1);

        public override string ToString() => Value.ToString();
    }

    public readonly record struct Electricity(int Kw);

    public readonly record struct MechPower(int Kw);

    public readonly record struct Upoints(double Value);

    public readonly record struct RelTile1i(int Value);

    public readonly record struct RelTile1f(double Value)
    {
        public static readonly RelTile1f Zero = new RelTile1f(0);
    }

    public readonly record struct RelTile2f(Fix32 X, Fix32 Y)
    {
        public RelTile2f(RelTile1f x, RelTile1f y) : this(new Fix32(x.Value), new Fix32(y.Value)) { }
    }

    public readonly record struct RelTile3f(Fix32 X, Fix32 Y, Fix32 Z)
    {
        public static RelTile3f FromDimensionsInMeters(double x, double y, double z) =>
            new RelTile3f(new Fix32(x / NumberExtensions.METERS_PER_TILE), new Fix32(y / NumberExtensions.METERS_PER_TILE), new Fix32(z / NumberExtensions.METERS_PER_TILE));
    }

    public readonly record struct ThicknessTilesF(double Value)
    {
        public static readonly ThicknessTilesF Zero = new ThicknessTilesF(0);
    }

    public readonly record struct AngleDegrees1f(double Value);

    public readonly record struct Vector2f(Fix32 X, Fix32 Y);

    public readonly record struct Vector3f(Fix32 X, Fix32 Y, Fix32 Z);

    public readonly record struct ColorRgba(uint Rgba)
    {
        public static readonly ColorRgba Gray = new ColorRgba(0x808080FF);
        public static readonly ColorRgba DarkGray = new ColorRgba(0x404040FF);
    }

    /// 数值的扩展方法，如 30.Seconds()、250.Kw()
    public static class NumberExtensions
    {
        public const double METERS_PER_TILE = 2.0;

        public static Duration Ticks(this int ticks) => new Duration(ticks);

        public static Duration Seconds(this int seconds) => new Duration(seconds * Duration.TICKS_PER_SECOND);

        public static Duration Minutes(this int minutes) => (minutes * 60).Seconds();

        public static Percent Percent(this int percent) => new Percent(percent);

        public static Quantity Quantity(this int quantity) => new Quantity(quantity);

        public static Electricity Kw(this int kw) => new Electricity(kw);

        public static MechPower KwMech(this int kw) => new MechPower(kw);

        public static Fix32 Kmh(this int kmh) => new Fix32(kmh);

        public static Upoints Upoints(this int value) => new Upoints(value);

        public static Upoints Upoints(this double value) => new Upoints(value);

        public static RelTile1i Tiles(this int tiles) => new RelTile1i(tiles);

        public static RelTile1f Tiles(this double tiles) => new RelTile1f(tiles);

        public static RelTile1f Meters(this double meters) => new RelTile1f(meters / METERS_PER_TILE);

        public static ThicknessTilesF TilesThick(this double tiles) => new ThicknessTilesF(tiles);

        public static AngleDegrees1f Degrees(this int degrees) => new AngleDegrees1f(degrees);

        public static AngleDegrees1f Degrees(this double degrees) => new AngleDegrees1f(degrees);

        public static Fix32 ToFix32(this int value) => new Fix32(value);

        public static Fix32 ToFix32(this double value) => new Fix32(value);

        public static Fix32 ToFix32(this float value) => new Fix32(value);

        public static Fix32 ToFix32Unchecked(this int value) => new Fix32(value);
    }
}

namespace Mafi.Collections
{
    public class Lyst<T> : List<T> { }

    public class Dict<TKey, TValue> : Dictionary<TKey, TValue> { }
}

namespace Mafi.Collections.ImmutableCollections
{
    public readonly struct ImmutableArray<T> : IEnumerable<T>
    {
        private readonly T[] m_items;

        internal ImmutableArray(T[] items) => m_items = items;

        public static readonly ImmutableArray<T> Empty = new ImmutableArray<T>(new T[0]);

        public int Length => m_items?.Length ?? 0;

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)(m_items ?? new T[0])).GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class ImmutableArray
    {
        public static ImmutableArray<T> Create<T>(params T[] items) => new ImmutableArray<T>((T[])items.Clone());
    }
}
