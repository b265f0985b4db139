using System;
using System.Security.Permissions;

namespace Gardatra
{
  /// <summary>
  /// Interface to define a provider to start transactions to
  /// </summary>
  public interface ITransactionProvider
  {
    /// <summary>
    /// Initiate a transaction, or creates a new one
    /// </summary>
    void BeginTransaction();
    /// <summary>
    /// Validate all the instructions since the current <see cref="Transaction"/> instance was initialized
    /// </summary>
    void CommitTransaction();
    /// <summary>
    /// Cancel all the instructions since the current <see cref="Transaction"/> instance was initialized
    /// </summary>
    void RollbackTransaction();
    /// <summary>
    /// Whether a transaction has been started
    /// </summary>
    bool IsInTransaction { get; }
  }

  /// <summary>
  /// Transaction
  /// </summary>
  public sealed class Transaction : IDisposable
  {
    private ITransactionProvider provider;          ///< Provider

    /// <summary>
    /// Create a transaction for a given provider
    /// </summary>
    /// <param name="provider">Transaction provider</param>
    public Transaction(ITransactionProvider provider)
    {
      // The parameter name passed to the exception differs from the real parameter name.
      if (provider == null)
        throw new ArgumentNullException("transactionable");

      this.provider = provider;
      // The transaction begins when the object is constructed, so the intended use is a using
      // block with Complete as its last statement.
      provider.BeginTransaction();
    }

    /// <summary>
    /// Validate that no exception was thrown in the <see cref="Transaction"/> scope
    /// </summary>
    public void Complete()
    {
      if (provider != null)
      {
        provider.CommitTransaction();
        // Setting provider to null makes a later Dispose do nothing, so a completed transaction is
        // never rolled back. A second Complete also does nothing.
        provider = null;
      }
    }

    /// <summary>
    /// Roll the transaction back if it was not completed
    /// </summary>
    public void Dispose()
    {
      // Dispose rolls back only when Complete was not reached, for example when an exception left
      // the using block.
      if (provider != null)
      {
        provider.RollbackTransaction();
        provider = null;
      }
    }
  }
}
