using System;
using AlteLin;

/// <summary>
/// Each operation wraps this node in a new node and leaves the receiver unchanged, so calls chain
/// into a tree evaluated through Value.
/// </summary>
public abstract class Expression : TrackedObject
{
  internal double? OptionalValue;

  private bool isConstant;

  internal abstract double Value
  {
    get;
  }

  public Expression Add(Expression n)
  {
    return new JoinIndicator(this, n);
  }

  public Expression Subtract(Expression n)
  {
    return new MergeIndicator(this, n);
  }

  public Expression SquareRoot()
  {
    return new SquareRootIndicator(this);
  }

  /// <summary>
  /// Abs, Ceiling and Reciprocal build the node types named in their bodies; the result follows
  /// those types, not the method name.
  /// </summary>
  public Expression Abs()
  {
    return new PassThroughIndicator(this);
  }

  public Expression Floor()
  {
    return new FloorIndicator(this);
  }

  public Expression Ceiling()
  {
    return new UnaryIndicator(this);
  }

  public Expression Multiply(Expression n)
  {
    return new ZipIndicator(this, n);
  }

  public Expression Divide(Expression n)
  {
    return new PairIndicator(this, n);
  }

  /// <summary>
  /// The exponent is a fixed double, unlike Add or Multiply, which take another expression.
  /// </summary>
  public Expression Power(double n)
  {
    return new ScaledIndicator(this, n);
  }

  public Expression Interpolate(Expression n, Expression o)
  {
    return new TripleIndicator(this, n, o);
  }

  public Expression Matrix(float[][] n)
  {
    return new TableNode(this, n);
  }

  public Expression MatrixMultiply(Expression n, float[][] o)
  {
    return new TableLookup2DNode(this, n, o);
  }

  public Condition2 Compare(Expression n, ComparisonCondition.CompareTypeEnum o)
  {
    return new ComparisonCondition(this, n, o);
  }

  public Expression Threshold(double n)
  {
    return new ScaleNode(this, n);
  }

  public Condition2 Reciprocal(Expression n)
  {
    return new AndCondition(this, n);
  }

  public Expression Range(double n, double o)
  {
    return new BoundedIndicator(this, n, o);
  }

  /// <summary>
  /// The condition is stored with the node, so the guard is evaluated together with the value.
  /// </summary>
  public Expression Guard(Condition2 n)
  {
    return new GuardNode(this, n);
  }

  protected Expression()
  {
  }
}
