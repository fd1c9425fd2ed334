/*
 * Defines trigger nodes and evaluates their conditions and weights against a running
 * TimeGenerator. A Trigger holds a Conditions list, and check ANDs its ComputableCondition
 * entries. Each entry is either a Condition that compares two formulas or a ConditionsOperator
 * that combines nested conditions with AND or OR. Every formula is parsed by RpnParser.Formula
 * into postfix tokens when it is constructed, and calculate replays those tokens on a stack.
 * RpnParser.init must install the object and function tables first, because names are bound to
 * delegates during parsing, not during evaluation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Library11x11
{
    // Triggers, their conditions, and the formula parser used for trigger weights and conditions.
    public partial class Generator
    {
        /// <summary>
        /// A node of the trigger tree. Triggers are loaded once and shared by every generator, so
        /// nothing here changes while a trigger runs.
        /// </summary>
        private class Trigger
        {
            /// <summary>
            /// Set only in the constructor and exposed read-only through Name, unlike the other
            /// settable properties.
            /// </summary>
            private string _name;
            private List<Trigger> _childTriggers = new List<Trigger>();

            internal Trigger(string name, Mult mult)
            {
                _name = name;
                Mult = mult;
                // Parsing "1" needs no delegate tables, so a trigger without an explicit weight
                // evaluates to 1.0 even before RpnParser.init has run.
                Weight = new RpnParser.Formula("1");
                // parseTrigger relies on "" meaning no next trigger.
                NextTrigger = "";
                Priority = 0;
                // A fresh trigger has no conditions, so its check returns true.
                Conditions = new Conditions();
            }

            internal string Name { get { return _name; } }
            internal Mult Mult { get; set; }
            internal RpnParser.Formula Weight { get; set; }
            internal string NextTrigger { get; set; }
            internal int Priority { get; set; }
            internal Conditions Conditions { get; set; }
            // May hold nulls for child nodes without a name.
            internal List<Trigger> ChildTriggers { get { return _childTriggers; } }
        }

        /// <summary>
        /// The conditions of a trigger; all must hold. An empty list holds.
        /// </summary>
        private class Conditions
        {
            /// <summary>
            /// Entries are evaluated in list order, so once an earlier entry fails, the formulas of
            /// later entries are never computed.
            /// </summary>
            public List<ComputableCondition> conditions = new List<ComputableCondition>();

            // Stops at the first condition that does not hold.
            internal bool check(TimeGenerator generator)
            {
                foreach (ComputableCondition condition in conditions)
                {
                    if (!condition.compute(generator))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Both Condition and ConditionsOperator derive from this, which lets operator nodes nest
        /// comparisons and other operator nodes to any depth.
        /// </summary>
        private abstract class ComputableCondition
        {
            internal abstract bool compute(TimeGenerator generator);
        }

        /// <summary>
        /// Compares two formulas as numbers, exactly.
        /// </summary>
        private class Condition : ComputableCondition
        {
            private ConditionType _type;
            private RpnParser.Formula _value1;
            private RpnParser.Formula _value2;

            internal Condition(ConditionType type, string value1, string value2)
            {
                _type = type;
                // Both sides are parsed here, so a malformed formula throws when the condition is
                // built rather than when it is checked.
                _value1 = new RpnParser.Formula(value1);
                _value2 = new RpnParser.Formula(value2);
            }

            internal override bool compute(TimeGenerator generator)
            {
                double a = RpnParser.toDouble(_value1.calculate(generator));
                double b = RpnParser.toDouble(_value2.calculate(generator));
                switch (_type)
                {
                    case ConditionType.GREATER:
                        return a > b;
                    case ConditionType.LESS:
                        return a < b;
                    case ConditionType.EQUAL:
                        // Plain double equality, so "0.1 + 0.2" compared with "0.3" is false.
                        return a == b;
                    case ConditionType.GREATEREQUAL:
                        return a >= b;
                    case ConditionType.LESSEQUAL:
                        return a <= b;
                    default:
                        throw new Exception("Unknown condition type: " + _type);
                }
            }
        }

        /// <summary>
        /// AND or OR over the child conditions, stopping as soon as the result is known.
        /// </summary>
        private class ConditionsOperator : ComputableCondition
        {
            private OperatorType _type;
            public List<ComputableCondition> conditions = new List<ComputableCondition>();

            internal ConditionsOperator(OperatorType type)
            {
                _type = type;
            }

            internal override bool compute(TimeGenerator generator)
            {
                // For OR, the first child that returns true ends the loop with true. Any other
                // OperatorType acts as AND, where the first false child ends the loop with false.
                // If no child decides, the result is !isOr, so an empty OR list is false and an
                // empty AND list is true.
                bool isOr = _type == OperatorType.OR;
                foreach (ComputableCondition condition in conditions)
                {
                    if (condition.compute(generator) == isOr)
                    {
                        return isOr;
                    }
                }
                return !isOr;
            }
        }

        /// <summary>
        /// Formulas: numbers, + - * /, unary minus, parentheses, object names, and calls
        /// Name(arg, ...) of the parameter functions. A formula is turned into reverse Polish
        /// notation once and then evaluated against a running generator.
        /// </summary>
        private class RpnParser
        {
            /// <summary>
            /// ObjectDelegate serves bare names. ParameterDelegate receives the already evaluated
            /// arguments in the order they were written.
            /// </summary>
            internal delegate object ObjectDelegate(TimeGenerator generator);
            internal delegate object ParameterDelegate(TimeGenerator generator, List<object> objects);

            /// <summary>
            /// These tables are shared by every formula. init replaces the references rather than
            /// adding to them. Formulas parsed before init see these empty defaults, so their bare
            /// names become NAME tokens and their calls throw "unknown function".
            /// </summary>
            private static Dictionary<string, ObjectDelegate> _objects = new Dictionary<string, ObjectDelegate>();
            private static Dictionary<string, ParameterDelegate> _parameters = new Dictionary<string, ParameterDelegate>();

            /// <summary>
            /// Must run before any formula that names a delegate is parsed.
            /// </summary>
            internal static void init(Dictionary<string, ObjectDelegate> objects, Dictionary<string, ParameterDelegate> parameters)
            {
                _objects = objects;
                _parameters = parameters;
            }

            /// <summary>
            /// Numbers come as boxed double; other numeric values and booleans are converted.
            /// </summary>
            internal static double toDouble(object value)
            {
                if (value is double)
                {
                    // Parsed literals and every arithmetic result are boxed doubles, so this is
                    // the usual path.
                    return (double)value;
                }
                if (value is bool)
                {
                    return (bool)value ? 1.0 : 0.0;
                }
                // string implements IConvertible but is rejected explicitly. A bare name that
                // resolved to its own text therefore fails here instead of being parsed as a
                // number. null is not IConvertible, so it is rejected too.
                if (value is string || !(value is IConvertible))
                {
                    throw new Exception("Formula value is not a number: " + (value ?? "null"));
                }
                // For example, an int 3 returned by a delegate becomes 3.0.
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }

            private enum TokenType
            {
                NUMBER,
                OBJECT,
                NAME,
                CALL,
                ADD,
                SUBTRACT,
                MULTIPLY,
                DIVIDE,
                NEGATE
            }

            /// <summary>
            /// Which fields are used depends on type. NUMBER uses number, OBJECT uses
            /// objectDelegate, NAME uses name, and CALL uses name, parameterDelegate and
            /// argumentsCount. Operator tokens use only type.
            /// </summary>
            private class Token
            {
                internal TokenType type;
                internal object number;
                internal string name;
                internal ObjectDelegate objectDelegate;
                internal ParameterDelegate parameterDelegate;
                internal int argumentsCount;
            }

            internal class Formula
            {
                private string _text;
                /// <summary>
                /// Stored in postfix order; for "2 + 3 * x" the list is 2, 3, x, MULTIPLY, ADD.
                /// </summary>
                private List<Token> _tokens = new List<Token>();
                // Read position, used only while parsing.
                private int _position = 0;

                internal Formula(string text)
                {
                    _text = text;
                    // The whole text must be consumed after the top-level sum, so "1 2" throws
                    // "unexpected '2'" instead of silently ignoring the rest.
                    parseSum();
                    if (peek() != '\0')
                    {
                        throw error("unexpected '" + peek() + "'");
                    }
                }

                /// <summary>
                /// Evaluates left to right. A bare name that is neither an object nor a call is
                /// looked up as a user role, then a figure of the running scene, and is otherwise
                /// the text itself.
                /// </summary>
                internal object calculate(TimeGenerator generator)
                {
                    Stack<object> stack = new Stack<object>();
                    foreach (Token token in _tokens)
                    {
                        switch (token.type)
                        {
                            case TokenType.NUMBER:
                                stack.Push(token.number);
                                break;
                            case TokenType.OBJECT:
                                stack.Push(token.objectDelegate(generator));
                                break;
                            case TokenType.NAME:
                                stack.Push(resolveName(generator, token.name));
                                break;
                            case TokenType.CALL:
                                // Arguments were pushed left to right, so they are popped into the
                                // array from the end. For f(a, b), b is popped into index 1 and a
                                // into index 0.
                                object[] arguments = new object[token.argumentsCount];
                                for (int i = token.argumentsCount - 1; i >= 0; i--)
                                {
                                    arguments[i] = stack.Pop();
                                }
                                stack.Push(token.parameterDelegate(generator, new List<object>(arguments)));
                                break;
                            case TokenType.NEGATE:
                                stack.Push(-toDouble(stack.Pop()));
                                break;
                            default:
                                // The right operand was pushed last and so is popped first. For "7
                                // - 2", b is 2 and a is 7, giving 5.
                                double b = toDouble(stack.Pop());
                                double a = toDouble(stack.Pop());
                                stack.Push(applyOperator(token.type, a, b));
                                break;
                        }
                    }
                    // The grammar makes each operator and call consume exactly what its operands
                    // pushed, so one value remains here.
                    return stack.Pop();
                }

                private static object resolveName(TimeGenerator generator, string name)
                {
                    FootballerOnField footballer;
                    // A user role takes precedence over a figure with the same name.
                    if (generator.ScriptManager.UserRoles.TryGetValue(name, out footballer))
                    {
                        return footballer;
                    }
                    Figure figure = generator.ScriptManager.Figures[name];
                    if (figure != null)
                    {
                        return figure;
                    }
                    return name;
                }

                private static double applyOperator(TokenType type, double a, double b)
                {
                    switch (type)
                    {
                        case TokenType.ADD:
                            return a + b;
                        case TokenType.SUBTRACT:
                            return a - b;
                        case TokenType.MULTIPLY:
                            return a * b;
                        default:
                            // DIVIDE lands here. Division by zero follows double arithmetic and
                            // does not throw, so "1 / 0" yields positive infinity.
                            return a / b;
                    }
                }

                // sum := product (('+' | '-') product)*
                private void parseSum()
                {
                    // Each operator token is added after its right operand, which gives postfix
                    // order and left associativity. "8 - 3 - 2" becomes 8 3 SUBTRACT 2 SUBTRACT
                    // and evaluates to 3.
                    parseProduct();
                    while (peek() == '+' || peek() == '-')
                    {
                        // The preceding peek has already skipped white space, so _position points
                        // at the operator.
                        TokenType type = _text[_position++] == '+' ? TokenType.ADD : TokenType.SUBTRACT;
                        parseProduct();
                        addToken(type);
                    }
                }

                // product := unary (('*' | '/') unary)*
                private void parseProduct()
                {
                    parseUnary();
                    while (peek() == '*' || peek() == '/')
                    {
                        TokenType type = _text[_position++] == '*' ? TokenType.MULTIPLY : TokenType.DIVIDE;
                        parseUnary();
                        addToken(type);
                    }
                }

                // unary := '-' unary | primary
                private void parseUnary()
                {
                    // Unary minus binds tighter than * and /, and it may repeat. "2 - -3" parses
                    // as 2, 3, NEGATE, SUBTRACT and gives 5, and "--4" gives 4.
                    if (peek() == '-')
                    {
                        _position++;
                        parseUnary();
                        addToken(TokenType.NEGATE);
                    }
                    else
                    {
                        parsePrimary();
                    }
                }

                // primary := number | '(' sum ')' | name | name '(' [sum (',' sum)*] ')'
                private void parsePrimary()
                {
                    char c = peek();
                    if (c == '(')
                    {
                        _position++;
                        parseSum();
                        expect(')');
                    }
                    else if (char.IsDigit(c) || c == '.')
                    {
                        int start = _position;
                        // Dots are collected together with digits, so "1.2.3" is taken as one run
                        // and fails TryParse as a bad number. ".5" gives 0.5. No sign or exponent
                        // is accepted: in "1e3", the number stops at 'e', and the constructor then
                        // throws "unexpected 'e'".
                        while (_position < _text.Length && (char.IsDigit(_text[_position]) || _text[_position] == '.'))
                        {
                            _position++;
                        }
                        string numberText = _text.Substring(start, _position - start);
                        double number;
                        if (!double.TryParse(numberText, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                        {
                            throw error("bad number " + numberText);
                        }
                        Token token = new Token();
                        token.type = TokenType.NUMBER;
                        token.number = number;
                        _tokens.Add(token);
                    }
                    else if (char.IsLetter(c) || c == '_')
                    {
                        int start = _position;
                        // After the first letter or underscore, digits are also allowed, so
                        // "player2_x" is a single name.
                        while (_position < _text.Length && (char.IsLetterOrDigit(_text[_position]) || _text[_position] == '_'))
                        {
                            _position++;
                        }
                        string name = _text.Substring(start, _position - start);
                        Token token = new Token();
                        token.name = name;
                        // peek skips white space, so "f (1)" is still a call.
                        if (peek() == '(')
                        {
                            _position++;
                            // Unknown functions are rejected during parsing, so a formula never
                            // reaches evaluation with a missing function.
                            if (!_parameters.TryGetValue(name, out token.parameterDelegate))
                            {
                                throw error("unknown function " + name);
                            }
                            token.type = TokenType.CALL;
                            // "f()" has zero arguments, and each comma adds one. Every argument is
                            // a full sum, so arguments may hold operators and nested calls. Their
                            // tokens come before the CALL token, which then pops them.
                            if (peek() != ')')
                            {
                                parseSum();
                                token.argumentsCount = 1;
                                while (peek() == ',')
                                {
                                    _position++;
                                    parseSum();
                                    token.argumentsCount++;
                                }
                            }
                            expect(')');
                        }
                        else
                        {
                            // A name in the object table is bound now. Any other name stays a NAME
                            // token and is looked up in calculate on every evaluation.
                            token.type = _objects.TryGetValue(name, out token.objectDelegate) ? TokenType.OBJECT : TokenType.NAME;
                        }
                        _tokens.Add(token);
                    }
                    else
                    {
                        throw error(c == '\0' ? "unexpected end" : "unexpected '" + c + "'");
                    }
                }

                private void addToken(TokenType type)
                {
                    Token token = new Token();
                    token.type = type;
                    _tokens.Add(token);
                }

                private void expect(char c)
                {
                    if (peek() != c)
                    {
                        throw error("'" + c + "' expected");
                    }
                    _position++;
                }

                // The next character after white space, or '\0' at the end.
                private char peek()
                {
                    // This advances _position past the white space, so callers can read
                    // _text[_position] directly after a successful peek.
                    while (_position < _text.Length && char.IsWhiteSpace(_text[_position]))
                    {
                        _position++;
                    }
                    return _position < _text.Length ? _text[_position] : '\0';
                }

                private Exception error(string message)
                {
                    // The full formula text goes into every message, which identifies the formula
                    // even when several are loaded together.
                    return new Exception("Formula \"" + _text + "\": " + message);
                }
            }
        }
    }
}
