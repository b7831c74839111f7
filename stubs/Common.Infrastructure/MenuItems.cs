/*
 * Stand-in for the host's menu items and command mediator (Common.Infrastructure.MenuItems,
 * .Mediators): menu entries that run their action or command when chosen and on hover, and the
 * container through which the host's toolbar commands reach the module.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Common.MVVM;
using Prism.Commands;

namespace Common.Infrastructure.MenuItems
{
    public interface ICommonMenuItem
    {
        string Name { get; }

        object ItemData { get; }

        bool IsChecked { get; set; }
    }

    public class MenuSelectableItem : ObservableItem, ICommonMenuItem
    {
        private bool _isChecked;

        public MenuSelectableItem(string name, ICommand command)
            : this(null, name, command)
        {
        }

        public MenuSelectableItem(object itemData, string name, ICommand command)
        {
            ItemData = itemData;
            Name = name;
            Command = command;
        }

        public MenuSelectableItem(string name, Action<ICommonMenuItem> select)
            : this(null, name, select)
        {
        }

        public MenuSelectableItem(object itemData, string name, Action<ICommonMenuItem> select, Action<ICommonMenuItem> preview = null)
        {
            ItemData = itemData;
            Name = name;
            Command = new DelegateCommand(() => select(this));
            if (preview != null)
            {
                PreviewCommand = new DelegateCommand(() => preview(this));
            }
        }

        public string Name { get; }

        public object ItemData { get; }

        /// <summary>Runs when the entry is chosen; a command with a parameter gets this item.</summary>
        public ICommand Command { get; }

        /// <summary>Runs while the pointer is over the entry.</summary>
        public ICommand PreviewCommand { get; }

        public bool CanDelete { get; set; }

        public ICommand DeleteCommand { get; set; }

        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }
    }

    public class MenuNotSelectableItem : ICommonMenuItem
    {
        public MenuNotSelectableItem(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public object ItemData => null;

        public bool IsChecked { get; set; }
    }

    public class MenuSeparator : ICommonMenuItem
    {
        public string Name => null;

        public object ItemData => null;

        public bool IsChecked { get; set; }
    }
}

namespace Common.Infrastructure.Mediators
{
    public class MediatorCommand
    {
        public Action ActionExecute { get; set; }

        public Func<bool> FunctionCanExecute { get; set; }
    }

    public class ToolsCommands
    {
        public MediatorCommand ColorPicker { get; } = new MediatorCommand();
    }

    public interface ICommonCommandMediatorContainer
    {
        ToolsCommands ToolsCommands { get; }
    }

    public class CommonCommandMediatorContainer : ICommonCommandMediatorContainer
    {
        public ToolsCommands ToolsCommands { get; } = new ToolsCommands();
    }

    public class CommandMediatorContainer
    {
        private readonly Dictionary<Type, object> _mediators = new Dictionary<Type, object>
        {
            { typeof(ICommonCommandMediatorContainer), new CommonCommandMediatorContainer() }
        };

        public static CommandMediatorContainer Instance { get; } = new CommandMediatorContainer();

        public T GetMediator<T>()
        {
            return (T)_mediators[typeof(T)];
        }
    }
}
